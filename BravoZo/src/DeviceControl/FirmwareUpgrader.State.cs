/*
 * Holds the shared state of the partial class FirmwareUpgrader: the HID connection, protocol and
 * frame fields, six per-tube signal arrays with their matching weak-tube lists, cancellation
 * sources for the background loops, and the delegates and events that carry results to the window.
 * Most setters both store a value and raise the matching delegate, so a subscriber is told of the
 * same value a later getter returns. StartTest makes a fresh cancellation source and hands its
 * token to PollAsync on a long-running task, and StopTest and IsRunning act on that same source.
 * SetTestResult forwards a verdict only when it differs from the last one.
 */
using DALRETIX.CodeKit.Utils;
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
            /// <summary>
            /// The values reach subscribers through touchSampleReceived; their numbers follow
            /// declaration order from 0, so inserting a member shifts the number of every member
            /// after it.
            /// </summary>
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

        /// <summary>
        /// Static, so one logger is shared by every FirmwareUpgrader instance.
        /// </summary>
        private static ILogger logger;

        /// <summary>
        /// Null until a device is assigned; Connected checks for null before reading IsOpen.
        /// </summary>
        private HIDDevice hidDevice;
        /// <summary>
        /// SetDevicePath writes DevicePath through GetState, so this must be non-null before
        /// SetDevicePath is called or it throws NullReferenceException.
        /// </summary>
        private ScanBuffers.ChannelState state;
        /// <summary>
        /// Created once per instance and never replaced; GetChipInfo and GetTpDevice return these
        /// same objects, so a caller's changes and SetModelName's writes are seen by everyone
        /// holding them.
        /// </summary>
        private readonly ChipInfo chipInfo = new ChipInfo();
        private readonly TpDevice tpDevice = new TpDevice();

        // Set in the constructor.
        private int headerLimit;
        /// <summary>
        /// GetReportBuffer returns this array itself, not a copy, so a caller reading it sees later
        /// writes into it.
        /// </summary>
        private byte[] receiveBuffer;
        private int reportLength;
        private List<int> xMiddleWeakTubes;
        private List<int> xLeftWeakTubes;
        private List<int> xRightWeakTubes;
        private List<int> yMiddleWeakTubes;
        private List<int> yLeftWeakTubes;
        private List<int> yRightWeakTubes;
        private int brokenTubThreshold;
        private TimeSpan restartTimeout;
        private List<HIDDeviceAsyncReadHandler> readHandlers;
        private TimeSpan writeTimeout;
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
        private int packetLength;
        private byte[] frameBuffer;
        private byte[] frameBufferBackup;
        private int xTubeCount;
        private int yTubeCount;
        private StringBuilder logBuilder;
        private StringBuilder responseBuilder;
        private List<int> weakSignals;
        private int jitterCallCount;
        private int[] highestSignals;
        private int[] lowestSignals;
        private bool flag;
        private object syncLock;

        // One reading per tube of each of the six groups of a frame.
        private readonly int[] xMiddleSignals = new int[500];
        /// <summary>
        /// Each group has a fixed 500 entries, so a group can hold at most 500 tubes; the Get…
        /// accessors return the arrays themselves.
        /// </summary>
        private readonly int[] xLeftSignals = new int[500];
        private readonly int[] xRightSignals = new int[500];
        private readonly int[] yMiddleSignals = new int[500];
        private readonly int[] yLeftSignals = new int[500];
        private readonly int[] yRightSignals = new int[500];

        private int expectedSequence;
        private int jitterValue;
        private int bytesWritten;
        private byte[] pendingData;
        private CancellationTokenSource connectCancellation;
        private CancellationTokenSource pollCancellation;
        private CancellationTokenSource ResponseCancellation;
        private CancellationTokenSource ReadCancellation;
        private bool MonitorRunning;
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
        private string serialNumber;
        private string firmwareVersion;
        private string lastError;
        private string lastMessage;
        private string fileName;
        private bool? lastResult;
        private bool? linkState;
        private bool? runResult;
        private bool scanning;
        private bool transmitting;
        private bool ready;
        private bool touchActive;
        private ChipPlatform? chipPlatform;
        private PressureSensitivePenStatusEnum? penStatus;

        // Subscribers; the Add… and Remove… methods below and in FirmwareUpgrader.Events.cs change them.
        private Action<bool?> runResultChanged;
        private Action<ChipPlatform?> chipPlatformChanged;
        private Action<string> logMessageReceived;
        private Action<string> errorReceived;
        private Action<PressureSensitivePenStatusEnum?> onPenStatusChanged;
        private event Action<TouchSample> touchSampleReceived;
        private event Action<bool> connectionResultChanged;
        private event Action<bool> completed;
        private event Action refreshRequested;
        private event Action resetRequested;
        private event Action<int> signalValueChanged;
        private event Action RecordingStarted;
        private event Action RecordingStopped;
        private event Action startupRequested;
        private event Action<string> statusErrorReceived;
        private event Action<string> fileNameChanged;
        private event Action<string> warningReceived;
        private event Action waitingStarted;
        private event Action busyStarted;
        private event Action busyFinished;
        private event Action setupFinished;
        private event Action<bool> scanningStateChanged;
        private event Action<bool> releaseRequested;
        /// <summary>
        /// The only public event, so outside code can subscribe to it directly with += instead of
        /// through an Add… method.
        /// </summary>
        public event Action DeviceDisconnected;

        /// <summary>
        /// Each Add… method combines with +=, so adding the same handler twice makes it run twice
        /// each time the event is raised.
        /// </summary>
        public void AddRefreshRequested(Action handler) => refreshRequested += handler;
        public void AddStatusErrorReceived(Action<string> handler) => statusErrorReceived += handler;
        public void AddStartupRequested(Action handler) => startupRequested += handler;
        public void AddFileNameChanged(Action<string> handler) => fileNameChanged += handler;
        public void AddWaitingStarted(Action handler) => waitingStarted += handler;
        /// <summary>
        /// AddProgressStarted and AddProgressFinished subscribe to RecordingStarted and
        /// RecordingStopped.
        /// </summary>
        public void AddProgressStarted(Action handler) => RecordingStarted += handler;
        public void AddProgressFinished(Action handler) => RecordingStopped += handler;
        public void AddBusyStarted(Action handler) => busyStarted += handler;
        public void AddBusyFinished(Action handler) => busyFinished += handler;
        public void AddConnectionResultChanged(Action<bool> handler) => connectionResultChanged += handler;
        public void AddScanningStateChanged(Action<bool> handler) => scanningStateChanged += handler;
        public void AddSignalValueChanged(Action<int> handler) => signalValueChanged += handler;
        public void AddRunResultChanged(Action<bool?> handler) => runResultChanged += handler;
        public void AddSetupFinished(Action handler) => setupFinished += handler;
        public void AddReleaseRequested(Action<bool> handler) => releaseRequested += handler;
        public void AddTouchSampleReceived(Action<TouchSample> handler) => touchSampleReceived += handler;
        public void AddWarningReceived(Action<string> handler) => warningReceived += handler;
        public void AddResetRequested(Action handler) => resetRequested += handler;
        public void AddCompleted(Action<bool> handler) => completed += handler;
        /// <summary>
        /// These two replace rather than add: only the last handler passed is kept, and passing
        /// null removes it.
        /// </summary>
        public void SetLogHandler(Action<string> handler) => LogSink = handler;
        public void SetResultHandler(Action<bool?> handler) => resultHandler = handler;

        /// <summary>
        /// False both when no device object exists and when one exists but is closed;
        /// CheckConnected returns the same value.
        /// </summary>
        public bool Connected => hidDevice != null && hidDevice.IsOpen;
        public bool CheckConnected() => Connected;

        internal ScanBuffers.ChannelState GetState() => state;
        private void SetState(ScanBuffers.ChannelState value) => state = value;
        public ChipInfo GetChipInfo() => chipInfo;
        public TpDevice GetTpDevice() => tpDevice;

        private byte[] GetReportBuffer() => receiveBuffer;
        private int GetTouchPointCount() => touchCount;
        private int[] GetXMiddleSignals() => xMiddleSignals;
        private int[] GetXLeftSignals() => xLeftSignals;
        private int[] GetXRightSignals() => xRightSignals;
        private int[] GetYMiddleSignals() => yMiddleSignals;
        private int[] GetYLeftSignals() => yLeftSignals;
        private int[] GetYRightSignals() => yRightSignals;
        private List<int> GetXMiddleWeakTubes() => xMiddleWeakTubes;
        private List<int> GetXLeftWeakTubes() => xLeftWeakTubes;
        private List<int> GetXRightWeakTubes() => xRightWeakTubes;
        private List<int> GetYMiddleWeakTubes() => yMiddleWeakTubes;
        private List<int> GetYLeftWeakTubes() => yLeftWeakTubes;
        private List<int> GetYRightWeakTubes() => yRightWeakTubes;

        /// <summary>
        /// The weak-tube threshold: a tube reading below it is NG.
        /// </summary>
        public int GetBrokenTubThreshold() => brokenTubThreshold;
        /// <summary>
        /// Any int is accepted; with 0, for example, no non-negative reading falls below the
        /// threshold, so none is judged NG.
        /// </summary>
        public void SetBrokenTubThreshold(int value) => brokenTubThreshold = value;

        /// <summary>
        /// False when no recorder exists yet, rather than throwing.
        /// </summary>
        public bool IsRecording() => Recorder != null && Recorder.Recording;

        /// <summary>
        /// The signal test runs PollAsync over the assembled frames until StopTest.
        /// </summary>
        public void StartTest()
        {
            // Clearing the last verdict makes the first verdict of the new run differ from null,
            // so SetTestResult passes it on.
            lastResult = null;
            // A new source is made on every call and the previous one is not cancelled here;
            // StopTest reaches only the newest source, so stop a run before starting another.
            pollCancellation = new CancellationTokenSource();
            // With this argument shape the token is passed to PollAsync as its object state
            // argument, not as the task's own cancellation token, so PollAsync itself has to watch
            // it to end the loop.
            Task.Factory.StartNew(PollAsync, pollCancellation.Token, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Does nothing when no test was ever started; IsRunning is false in that case and after
        /// StopTest.
        /// </summary>
        public void StopTest() => pollCancellation?.Cancel();
        public bool IsRunning() => pollCancellation != null && !pollCancellation.IsCancellationRequested;

        /// <summary>
        /// Passes on a change only (a new test starts with none): the window restarts its looping
        /// alarm for each fail it is told of, and a frame is judged every 100 ms.
        /// </summary>
        private void SetTestResult(bool passed)
        {
            // A bool? compared with a bool is false when it holds null, so the first verdict
            // always passes. Example: verdicts true, true, false call the handler twice, with true
            // and then with false.
            if (lastResult == passed) return;
            lastResult = passed;
            resultHandler?.Invoke(passed);
        }

        public bool? GetLastResult() => lastResult;

        private void SetLastError(string text)
        {
            // Stores before raising, so a subscriber that reads lastError sees the new text.
            lastError = text;
            errorReceived?.Invoke(text);
        }

        private void SetLastMessage(string text)
        {
            // Raises warningReceived, not errorReceived, so warnings and errors reach different
            // subscribers.
            lastMessage = text;
            warningReceived?.Invoke(text);
        }

        private bool IsScanning() => scanning;

        private void SetScanning(bool value)
        {
            // Raises scanningStateChanged on every call, even when the value is unchanged, unlike
            // SetTestResult.
            scanning = value;
            scanningStateChanged?.Invoke(value);
        }

        private bool IsTransmitting() => transmitting;

        private void SetTransmitting(bool value)
        {
            // true raises busyStarted and false raises busyFinished on every call, even without a
            // change, so calls should come in start/finish pairs to keep the window's busy state
            // balanced.
            transmitting = value;
            if (value)
                busyStarted?.Invoke();
            else
                busyFinished?.Invoke();
        }

        private void SetLinkState(bool? value) => linkState = value;
        private void SetReady(bool value) => ready = value;
        public bool IsTouchActive() => touchActive;
        private void SetTouchActive(bool value) => touchActive = value;
        /// <summary>
        /// The serial number (0x23) goes to the pen page's message label (Form_Main.SetMessageText);
        /// null, set while a query is pending, clears it.
        /// </summary>
        private void SetSerialNumber(string value)
        {
            // errorReceived is the same delegate SetLastError raises, so its subscribers receive
            // both error texts and serial numbers.
            serialNumber = value;
            errorReceived?.Invoke(value);
        }
        /// <summary>
        /// The model name lives in the shared TpDevice rather than in a field here, so it is
        /// visible through GetTpDevice.
        /// </summary>
        private void SetModelName(string value) => tpDevice.TouchDeviceModel = value;
        private string GetModelName() => tpDevice.TouchDeviceModel;
        private void SetFirmwareVersion(string value) => firmwareVersion = value;
        /// <summary>
        /// The version the probe read (0xE9); after a restart the device path contains it.
        /// </summary>
        private string GetFirmwareVersion() => firmwareVersion;
        /// <summary>
        /// Only stores the filter; nothing happens to the connection here.
        /// </summary>
        public void SetDevice(string filter) => deviceFilter = filter;
        private void SetDeviceName(string path) => deviceName = path;
        private string GetDeviceName() => deviceName;

        public void SetDevicePath(string path)
        {
            // The path is kept both here and in the channel state, and the two stay equal only
            // while every path change goes through this method.
            SetDeviceName(path);
            GetState().DevicePath = path;
        }

        /// <summary>
        /// Takes a non-nullable value but stores it as nullable, so GetChipPlatform returns null
        /// until the first call.
        /// </summary>
        private void SetChipPlatform(ChipPlatform value)
        {
            chipPlatform = value;
            chipPlatformChanged?.Invoke(value);
        }

        public ChipPlatform? GetChipPlatform() => chipPlatform;

        private void SetPenStatus(PressureSensitivePenStatusEnum? value)
        {
            // Nullable, so null can be stored and is passed on to subscribers as null.
            penStatus = value;
            onPenStatusChanged?.Invoke(value);
        }

        private PressureSensitivePenStatusEnum? GetPenStatus() => penStatus;

        private void SetRunResult(bool? value)
        {
            // Raises runResultChanged on every call, including repeats and null.
            runResult = value;
            runResultChanged?.Invoke(value);
        }

        /// <summary>
        /// Pause between keep-alive reports (ms). Nothing names a report rate, so the poll interval
        /// is used.
        /// </summary>
        private int GetReportRate() => (int)pollInterval.TotalMilliseconds;
        /// <summary>
        /// Matches the object-state shape that Task.Factory.StartNew passes and casts it back;
        /// anything other than a boxed CancellationToken, null included, throws.
        /// </summary>
        private Task ReadLoop(object token) => StartMonitorAsync((CancellationToken)token);

        /// <summary>
        /// Only null counts as not loaded; an empty file name counts as loaded.
        /// </summary>
        public bool IsFileLoaded() => fileName != null;
        public string GetFileName() => fileName;
        /// <summary>
        /// Both refresh methods just forward to the queries, so their tasks finish when the queries
        /// do.
        /// </summary>
        public Task RefreshPenStatusAsync() => QueryPenStatusAsync();
        public Task RefreshMessageAsync() => QuerySerialNumberAsync();
        // Nothing in the code says how the DLL version is verified, so it stays unverified.
        public bool YVosErKvSd() => false;
        public Task NGkf0Zunad() => Task.CompletedTask;
        public Task<ExecutionResult> SGPfLTb5NU() => Task.FromResult(new ExecutionResult(false));
        public Task<ExecutionResult> YxUfbtBD4n() => Task.FromResult(new ExecutionResult(false));
    }
}
