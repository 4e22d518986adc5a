using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BravoZo;
using BravoZo.CSFiles;
using GARREREL.TouchDeviceTools.Core.HID;
using HIDTouchDevice;
using Serilog;

namespace DeviceControl
{
    /// <summary>
    /// The fields of the tester, with the types their uses show, and the state accessors the other
    /// parts call.
    /// </summary>
    internal partial class FirmwareUpgrader
    {
        /// <summary>
        /// Steps and outcomes reported to the window while a device job runs.
        /// </summary>
        public enum TouchSample
        {
            Open,
            Signal,
            WaitCommand,
            GetMold,
            WaitMoldPlaced,
            MoveToPrePick,
            PickUp,
            Dispatch,
            Charge,
            GetRequest,
            GetFinish,
            PutRequest,
            PutFinish,
            PlaceMold,
            ReturnHome,
            Close,
            Error,
            FirmwareFileCopyFail,
            HexReadyDone,
            EmergencyCableReadyFail,
            EmergencyCableReadyDone,
            BurnFail,
            PowerInitFail,
            TconBurnStart,
            TconBurnFail,
            TconBurnDone,
            EnterUpgradeModeFailed,
            SendingFirmwareData,
            SendFirmwareDataFailed,
            ReconnectFailed,
            DeviceListOpen,
            DeviceConnectFailed,
            UpgradeFail,
            UpgradeDone,
            HdanUpgradeFail,
            HdanUpgradeDone
        }

        private static ILogger logger;

        private HIDDevice hidDevice;
        private ScanBuffers.ChannelState state;
        private readonly ChipInfo chipInfo = new ChipInfo();
        private readonly TpDevice tpDevice = new TpDevice();

        // Set in the constructor.
        private int headerLimit;
        private byte[] receiveBuffer;
        private string WYTMynk2th;
        private int reportLength;
        private List<int> rawSamples;
        private List<int> dILMS7qUCC;
        private List<int> pressures;
        private List<int> baselineSamples;
        private List<int> noiseSamples;
        private List<int> errorSamples;
        private int frameCount2;
        private TimeSpan FmVModiOub;
        private List<HIDDeviceAsyncReadHandler> readHandlers;
        private TimeSpan readTimeout2;
        private TimeSpan pollInterval;
        private int lastSequence;
        private int headerByte;
        private int footerByte;
        private int commandCode;
        private int statusCode;
        private int flags;
        private int sequenceNumber;
        private int checksum;
        private int protocolVersion;
        private int touchCount;
        private int penState;
        private int minX;
        private int maxY;
        private byte[] frameBuffer;
        private byte[] frameBufferBackup;
        private int frameCount;
        private int lastY;
        private StringBuilder logBuilder;
        private StringBuilder responseBuilder;
        private List<int> activeSignals;
        private int calibrationCount;
        private int[] lastXValues;
        private int[] lastYValues;
        private bool flag;
        private object syncLock;

        // One reading per tube of each of the six groups of a frame.
        private readonly int[] xCoordinates = new int[500];
        private readonly int[] yCoordinates = new int[500];
        private readonly int[] pressureValues = new int[500];
        private readonly int[] widthValues = new int[500];
        private readonly int[] heightValues = new int[500];
        private readonly int[] timestamps = new int[500];

        private int expectedSequence;
        private int jitterValue;
        private int bytesWritten;
        private byte[] pendingData;
        private CancellationTokenSource connectCancellation;
        private CancellationTokenSource pollCancellation;
        private CancellationTokenSource ResponseCancellation;
        private CancellationTokenSource ReadCancellation;
        private bool ReadLoopDisabled;
        private TaskCompletionSource<string> getFirmwareVersionTask;
        private TaskCompletionSource<TouchMode> ModeRequest;
        private NGDataRecorder Recorder;
        private Action<string> LogSink;
        private Action<bool?> resultHandler;

        public int DataLength { get; set; }
        public int PageCount { get; set; }
        public bool IsProbing { get; set; }
        public string Jitter { get; set; }

        private string deviceFilter;
        private string deviceName;
        private string modelName;
        private string serialNumber;
        private string productName;
        private string lastError;
        private string lastMessage;
        private string fileName;
        private bool? lastResult;
        private bool? linkState;
        private bool? protectFlag;
        private bool penDown;
        private bool transmitting;
        private bool ready;
        private bool touchActive;
        private ChipPlatform? chipPlatform;
        private PressureSensitivePenStatusEnum? penStatus;
    }
}
