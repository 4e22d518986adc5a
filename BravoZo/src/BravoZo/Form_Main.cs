/*
 * Main window of a borderless Windows Forms tool that drives an HID device through a
 * firmware-upgrader object and shows test results. Construction builds a HID watcher, which
 * WndProc notifies of device-tree changes, and creates the designer controls. It then wires the
 * upgrader's log and result callbacks and loads the threshold, timer interval, alarm and pen-bound
 * values from application settings; further setup runs once the form is first shown. Result
 * callbacks are marshalled onto the UI thread before any image or sound changes. Closing is a
 * two-round handshake around releasing the device, and the title bar supplies its own drag and
 * maximize handling.
 */
namespace BravoZo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Threading.Tasks;
    using System.Timers;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    using GARREREL.UI;
    using BravoZo.Properties;
    using RenleRel;

    using Serilog;
    using Serilog.Events;

    using Timer = System.Windows.Forms.Timer;

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
    public partial class Form_Main : Form_BorderlessWithDropShadow
    {
        static ILogger log;

        /// <summary>
        /// Built once in the constructor and exposed through GetAppVersion for the title bar.
        /// </summary>
        readonly string appVersion;
        int titleClickCount;
        int versionClickCount;
        /// <summary>
        /// Three-state flag read by OnFormClosing: false means no close has been tried yet, null
        /// means the device release is under way and every close request is cancelled, and only
        /// true lets the form close.
        /// </summary>
        bool? closeConfirmed = false;

        Stopwatch testStopwatch = new Stopwatch();

        readonly string thresholdToolPath = StringResources.StringTable.Decode(1706);
        bool initialStateRecorded;
        DeviceMode currentTestMode;

        /// <summary>
        /// Static and shared by all instances; the tester opens the first entry, while the watcher
        /// is given the whole list.
        /// </summary>
        static readonly List<string> devicePaths;

        /// <summary>
        /// Field initializers run before the constructor body, so the tester already exists when
        /// the constructor binds the watcher's connection check to its IsConnected method.
        /// </summary>
        readonly DeviceControl.FirmwareUpgrader tester = new DeviceControl.FirmwareUpgrader(devicePaths[0]);
        readonly DeviceWatching.HidDeviceWatcher deviceWatcher;
        bool isSequenceRunning;
        bool isCalibrating;

        int[] signalBuffer = new int[500];
        int[] referenceBuffer = new int[500];
        int sampleCount = 120;
        int chartRefreshCount;
        int tubeRowCount = 22;
        int tubeColumnCount = 19;
        int fileLength;
        byte[] firmwareData;
        byte[] firmwareImage;
        int[] chartOneValues;
        int[] chartTwoValues;
        int[] chartThreeValues;
        int[] chartFourValues;
        int[] chartFiveValues;
        int[] chartSixValues;
        FirmwareInfo firmwareDetails;
        bool isNgSoundPlaying;
        /// <summary>
        /// Created in the constructor from an embedded resource stream; OnTestCompleted starts it
        /// looping on a fail and stops it on a pass or a missing result.
        /// </summary>
        System.Media.SoundPlayer alarmPlayer;
        bool ngSoundEnabled;
        /// <summary>
        /// The default of 160 is replaced in the constructor by the value stored in application
        /// settings.
        /// </summary>
        int penLowerBound = 160;
        Chart activeChart;
        DeviceStatus currentDisplayState;
        int blinkCount;

        private IContainer components;
        public GARREREL_LinearGradientPanel panel_TitleBar;
        public PictureBox picBox_AppIcon;
        public GARREREL_FlatStyleButton btn_TitleBar_FormMaximize;
        public Label label_TitleBar_AppVersion;
        public GARREREL_FlatStyleButton btn_TitleBar_FormMinimize;
        public GARREREL_FlatStyleButton btn_TitleBar_CloseForm;
        public Label label_TitleBar_Title;
        public ContextMenuStrip menu_App;
        public ToolStripMenuItem appMenu_Item_Quit;
        public ToolStripMenuItem appMenu_Item_Restart;
        public ToolStripMenuItem appMenu_Item_OpenAppDirectory;
        public Timer timer_HitReg_FormTitle;
        public Timer timer_HitReg_AppVersion;
        private TableLayoutPanel layoutTitleBar;
        private Panel contentPanel;
        private GARREREL_SlidingPanel foldPanel;
        private Panel dockPanel;
        private GARREREL_ProgressButton buttonStep1;
        private GARREREL_ProgressButton buttonStep2;
        private GARREREL_ProgressButton buttonStep3;
        private GARREREL_ProgressButton buttonStep4;
        private GARREREL_ProgressButton buttonStep5;
        private Panel panelStatus;
        private Label labelStatus;
        private Panel panelSummary;
        private Label labelSummary;
        private Panel panelLeft;
        private Panel panelRight;
        private GARREREL_ProgressButton buttonStep6;
        private Label labelBanner;
        private Timer bannerTimer;
        private Label labelValueA;
        private Label labelValueB;
        private Label labelValueC;
        private Label labelValueD;
        private Label labelValueE;
        private Label labelValueF;
        private Label labelValueG;
        private TableLayoutPanel chartLayoutPanel;
        private Panel panelLogo;
        private PictureBox picStatusLeft;
        private Label labelLogo;
        private Panel panelDetails;
        private PictureBox pictureDetails;
        private TableLayoutPanel layoutDetails;
        private PictureBox pictureResult;
        private TableLayoutPanel layoutGraphs;
        private Chart chartOne;
        private Chart chartSecondary;
        private Chart chartFive;
        private Chart chartFour;
        private Chart chartQuinary;
        private Chart chartSenary;
        private GARREREL_FlatStyleButton btnMenu;
        private ContextMenuStrip menuChart;
        private ToolStripMenuItem menuItemZoomIn;
        private ToolStripMenuItem menuItemChinese;
        private ToolStripMenuItem menuItemEnglish;
        private TableLayoutPanel layoutLog;
        private RichTextBox logBox;
        private TableLayoutPanel layoutSummary;
        private RichTextBox summaryBox;
        private RichTextBox detailBox;
        /// <summary>
        /// The Timer alias at the top makes this a Windows Forms timer, so it ticks on the UI
        /// thread; its interval is read from settings in the constructor.
        /// </summary>
        internal Timer signalTimer;
        private Panel panelFooter;
        private ToolTip toolTipMain;
        private ToolStripMenuItem menuItemOptions;
        public PictureBox picBox_TitleBar_ExceptionWarning;
        private Timer blinkTimer;
        private ToolTip toolTipWarning;
        private ToolStripMenuItem menuItemAbout;
        private ToolStripMenuItem menuItemHelp;
        private Label firmwarePathLabel;
        private GARREREL_ProgressButton PrimaryButton;
        private GARREREL_ProgressButton SecondaryButton;
        private Panel panelBottom;
        private TableLayoutPanel layoutBottom;
        private TableLayoutPanel layoutTop;
        private Panel panelTop;
        private Label labelTop;
        private Panel panelMiddle;
        private Label labelMiddle1;
        private Label labelMiddle2;
        private Label labelMiddle3;
        private Label firmwareSizeLabel;
        private Label firmwareVersionLabel;
        private Label labelMiddle6;
        private Label labelMiddle7;
        private PictureBox pictureMiddle;
        private Label labelProgress;
        private GARREREL_ProgressButton buttonStep9;
        private Panel panelSide;
        private Label labelSide;
        private GARREREL_ProgressButton buttonStep10;
        private GARREREL_ProgressButton buttonStep11;
        private GARREREL_ProgressButton buttonStep12;
        private Label labelTouchMode;
        private Label labelSide3;
        private TableLayoutPanel layoutSide;
        private TableLayoutPanel layoutDeviceInfo;
        private TableLayoutPanel layoutSide3;
        private Label labelSide4;
        private TableLayoutPanel layoutSide4;
        private Label labelSide5;
        private Label labelSide6;
        private TableLayoutPanel layoutSide5;
        private Label labelSide7;
        private Label labelSide8;
        private TableLayoutPanel layoutSide6;
        private Label labelSide9;
        private Label labelSide10;
        private TableLayoutPanel layoutSide7;
        private Label labelSide11;
        private Label labelSide12;
        private TableLayoutPanel chipInfoLayout;
        private Label labelSide13;
        private Label labelSide14;
        private TableLayoutPanel layoutSide9;
        private Label labelSide15;
        private Label labelSide16;
        private TableLayoutPanel layoutSide10;
        private Label labelSide17;
        private Label labelSide18;
        private Label chipPlatformLabel;
        private TableLayoutPanel layoutSideDeviceInfo;
        private TableLayoutPanel layoutSide12;
        private Label labelSide20;
        private Label labelSide21;
        private Label labelSide22;
        private TableLayoutPanel layoutSide13;
        private Label labelSideNote;
        private Label labelSide24;
        private Label labelSide25;
        private TableLayoutPanel layoutSide14;
        private Label labelSide26;
        private Label labelSide27;
        private Label labelSide28;
        private TableLayoutPanel layoutSide15;
        private Label labelSideDateCode;
        private Label labelSide30;
        private Label labelSide31;
        private TableLayoutPanel layoutSide16;
        private Label labelSide32;
        private Label labelSide33;
        private TableLayoutPanel layoutSideChipPlatform;
        private Label labelSide34;
        private Label labelSide35;
        private TableLayoutPanel layoutSide18;
        private Label labelSideProductCode;
        private Label labelSide37;
        private Label labelSide38;
        private TableLayoutPanel layoutSide19;
        private Label labelSidePartId;
        private Label labelSide40;
        private Label labelSide41;
        private Label labelSideProgress;
        private Label labelSideChipPlatform;
        private ToolStripMenuItem menuItemEnableNgSound;
        private TableLayoutPanel actionLayout;
        private TableLayoutPanel layoutFirmwareInfo;
        private Label koPathLabel;
        private Panel panelSide2;
        private Label labelSide45;
        private Panel panelTouchModeButtons;
        private GARREREL_ProgressButton TertiaryButton;
        private GARREREL_ProgressButton QuaternaryButton;
        private TableLayoutPanel koInfoPanel;
        private Label koVersionLabel;
        private Label labelSide47;
        private Panel panelSide4;
        private Label labelSide48;
        private TableLayoutPanel layoutSide23;
        private Label labelSide49;
        private Label labelSide50;
        private TableLayoutPanel layoutSide24;
        private Label labelFileName;
        private PictureBox emptyIcon;
        private TableLayoutPanel layoutSide25;
        private Label labelSide52;
        private Label labelSide53;
        private TableLayoutPanel layoutWaiting;
        private Label fileNameLabel;
        private PictureBox fileIcon;
        private Label labelWaiting;
        private Label idleLabel;
        private TableLayoutPanel layoutTouchMode;
        private Label jitterLabel;
        private TableLayoutPanel busyLayout;
        private GARREREL_FlashingPoint flashingPoint;
        private GARREREL_ProgressButton buttonRecord;
        private GARREREL_ProgressButton buttonStep16;
        private GARREREL_ProgressButton buttonStep17;
        private Panel panelPenSettings;
        private Label labelSide58;
        private Label labelSide59;
        private TableLayoutPanel layoutScan;
        private Label labelSide60;
        private Label labelSide61;
        private Label labelSide62;
        private PictureBox StatusImage;
        private TableLayoutPanel StatusPanel;
        private GARREREL_ProgressButton ScanButton;
        private TableLayoutPanel ScanPanel;
        private Label SignalValueLabel;
        private TableLayoutPanel DetailPanel;
        private GARREREL_ProgressButton RunButton;
        private TableLayoutPanel layoutRun;
        private Label RunStatusLabel;
        private TableLayoutPanel layoutPenStatus;
        private Label ResultLabel;
        private Label ThresholdStatusLabel;
        private Label labelSide67;
        private Label MessageLabel;
        private Label PenStatusLabel;
        private Label labelSide70;

        [DllImport("kernel32.dll", SetLastError = false)]
        public static extern uint GetTickCount();
        /// <summary>
        /// Waits without freezing the window by pumping messages in a loop. The unsigned
        /// subtraction still works when the tick counter wraps: with start 4294967290 and a current
        /// count of 4, the difference is 10. Because Application.DoEvents runs other handlers,
        /// clicks and timer ticks can be processed in the middle of the wait.
        /// </summary>
        void WaitMilliseconds(uint milliseconds)
        {
            uint start = GetTickCount();
            while (GetTickCount() - start < milliseconds) Application.DoEvents();
        }

        protected override void WndProc(ref Message m)
        {
            // 0x219 is WM_DEVICECHANGE and wParam 7 is DBT_DEVNODES_CHANGED. That arrives on any
            // device-tree change, arrival or removal, so the watcher has to rescan rather than
            // trust the message's details.
            if (m.Msg == 0x219 && m.WParam.ToInt32() == 7)
            {
                // The null-conditional call covers messages that arrive before the constructor has
                // assigned the watcher.
                this.GetDeviceWatcher()?.OnDevicesChanged();
            }

            // Every message, device-change ones included, still goes to the base handler so normal
            // window behaviour is kept.
            base.WndProc(ref m);
        }

        internal string GetAppVersion()
        {
            return this.appVersion;
        }

        internal string GetThresholdToolPath()
        {
            return this.thresholdToolPath;
        }

        internal DeviceControl.FirmwareUpgrader GetTester()
        {
            return this.tester;
        }

        internal DeviceWatching.HidDeviceWatcher GetDeviceWatcher()
        {
            return this.deviceWatcher;
        }

        internal bool GetSequenceRunning()
        {
            return this.isSequenceRunning;
        }

        internal void SetSequenceRunning(bool value)
        {
            this.isSequenceRunning = value;
        }

        internal bool GetCalibrating()
        {
            return this.isCalibrating;
        }

        internal void SetCalibrating(bool value)
        {
            this.isCalibrating = value;
        }

        public bool EnableNGSound
        {
            get { return this.ngSoundEnabled; }
            set { this.ngSoundEnabled = value; }
        }

        public int PressureSensitivePenSignalLowerBound
        {
            get { return this.penLowerBound; }
            set { this.penLowerBound = value; }
        }

        public Form_Main()
        {
            this.appVersion = $@"{System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major}{StringResources.StringTable.Decode(1700)}{System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor}{StringResources.StringTable.Decode(1700)}{System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build}";

            // Created before InitializeComponent. The watcher gets every device path plus a
            // delegate bound to the tester's IsConnected.
            this.deviceWatcher = new DeviceWatching.HidDeviceWatcher(devicePaths, new Func<bool>(GetTester().IsConnected));

            // Creates the designer controls; the lines below touch signalTimer and
            // menuItemEnableNgSound, which exist only after this call.
            this.InitializeComponent();
            // AsyncConstructor needs the window handle: its tester and watcher callbacks Invoke onto it.
            this.Shown += (sender, e) => this.AsyncConstructor();

            // Settings are pushed into the tester while still in the constructor, so they are in
            // place before the Shown handler runs.
            GetTester().SetBrokenTubThreshold(Settings.Default.BrokenTubThreshold);

            signalTimer.Interval = Settings.Default.TubeTestDataUIUpdateInterval;
            GetTester().SetLogHandler(new Action<string>(LogMessage));

            this.EnableNGSound = Settings.Default.EnableNGSound;
            menuItemEnableNgSound.Checked = this.EnableNGSound;
            // The alarm sound comes from an embedded resource whose name is looked up in the
            // string table.
            this.alarmPlayer = new System.Media.SoundPlayer(Resources.ResourceManager.GetStream(StringResources.StringTable.Decode(1778)));

            // Results are routed to OnTestCompleted, which does its own marshalling to the UI
            // thread.
            this.GetTester().SetResultHandler(new Action<bool?>(this.OnTestCompleted));

            this.PressureSensitivePenSignalLowerBound = Settings.Default.PressureSensitivePenSignalValueLowerBound;
        }

        /// <summary>
        /// Shows the outcome of a test: true is a pass, false is a fail, and null is also shown as
        /// NG. A call from a worker thread is re-posted through Invoke, which blocks that thread
        /// until the UI thread has run this method with the same value.
        /// </summary>
        void OnTestCompleted(bool? e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool?>(this.OnTestCompleted), e);
            }
            else
            {
                if (e.HasValue)
                {
                    if (e.Value)
                    {
                        // A pass silences any alarm left looping by an earlier fail.
                        this.alarmPlayer.Stop();
                        this.pictureResult.Image = Resources.PASS;
                    }
                    else
                    {
                        if (this.EnableNGSound && this.currentTestMode == DeviceMode.SignalTest)
                        {
                            // PlayLooping keeps playing until a later pass or null result calls
                            // Stop; it rings only in signal-test mode, but the NG image is shown
                            // in every mode.
                            this.alarmPlayer.PlayLooping();
                        }

                        this.pictureResult.Image = Resources.NG;
                    }
                }
                else
                {
                    // A missing result stops the alarm but still counts as NG.
                    this.alarmPlayer.Stop();
                    this.pictureResult.Image = Resources.NG;
                }
            }
        }

        /// <summary>
        /// Closing takes two rounds. On the first request the flag is false: the close is
        /// cancelled, the flag becomes null, and the device is released on a thread-pool task,
        /// after which OnShutdownCompleted runs. While the flag is null, every further request is
        /// cancelled, so a second close cannot start during the release. Only a true flag lets the
        /// close go ahead.
        /// </summary>
        void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this.closeConfirmed.HasValue)
            {
                e.Cancel = true;
                return;
            }

            if (!this.closeConfirmed.Value)
            {
                e.Cancel = true;
                this.closeConfirmed = null;

                // Task.Run unwraps the async release. ContinueWith without options then runs
                // OnShutdownCompleted whether that release finished normally or threw.
                Task.Run(new Func<Task>(ReleaseDeviceAsync)).ContinueWith(OnShutdownCompleted);
            }
        }

        /// <summary>
        /// Forces the title bar to repaint on each tick of its timer.
        /// </summary>
        void OnTitleBarTimerTick(object sender, EventArgs e)
        {
            panel_TitleBar.Invalidate();
        }

        void OnTitleBarPaint(object sender, PaintEventArgs e)
        {
            panel_TitleBar.Invalidate();
        }

        /// <summary>
        /// Re-lays out the title bar only while it is visible.
        /// </summary>
        void OnVersionTimerTick(object sender, EventArgs e)
        {
            if (panel_TitleBar.Visible)
            {
                this.UpdateTitleBarLayout();
            }
        }

        /// <summary>
        /// Places the title just right of the icon and the version label just right of the title on
        /// the same row, then refreshes the window text and the warning tooltip in the current
        /// language. With the icon at X 8 and 24 pixels wide, the title moves to X 37; a title 120
        /// pixels wide then puts the version at X 159.
        /// </summary>
        void UpdateTitleBarLayout()
        {
            label_TitleBar_Title.Location = new Point(picBox_AppIcon.Location.X + picBox_AppIcon.Width + 5, label_TitleBar_Title.Location.Y);

            var spacing = 2;
            label_TitleBar_AppVersion.Text = StringResources.StringTable.Decode(1798) + GetAppVersion();

            if (!string.IsNullOrEmpty("Copyright © 2022 GARREREL"))
            {
                label_TitleBar_AppVersion.Text = label_TitleBar_AppVersion.Text + StringResources.StringTable.Decode(1806);
            }
            label_TitleBar_AppVersion.Location = new Point(label_TitleBar_Title.Location.X + label_TitleBar_Title.Width + spacing, label_TitleBar_Title.Location.Y);

            // Text goes through the launcher's language object on every call, so a language switch
            // appears the next time this runs.
            this.Text = DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(1812));

            toolTipWarning.SetToolTip(picBox_TitleBar_ExceptionWarning, DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(1842)));
        }

        /// <summary>
        /// Lets the user drag the borderless window by its title bar, and maximizes it when the
        /// drag ends at the top row of the screen.
        /// </summary>
        void OnTitleBarMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Releasing mouse capture and sending WM_NCLBUTTONDOWN (0xA1) with HTCAPTION (2)
                // makes Windows treat the press as a click on a normal caption and run its own
                // move loop. SendMessage returns only after that drag has ended.
                DALRETIX_Utils.Win32APIs.ReleaseCapture();
                DALRETIX_Utils.Win32APIs.SendMessage(base.Handle, 0xA1, 0x02, 0);

                // The cursor position is in screen coordinates and is read after the drag, so a Y
                // of 0 means the drag ended on screen row 0.
                if (Control.MousePosition.Y == 0)
                {
                    // The maximized bounds are set to the working area, so the taskbar stays
                    // visible.
                    Screen screen = Screen.FromControl(this);
                    // MaximizedBounds is relative to the monitor, hence the subtraction. A monitor
                    // at X 1920 whose 1040-pixel-tall working area also starts at X 1920 and Y 0
                    // gives bounds of (0, 0, width, 1040).
                    this.MaximizedBounds = new Rectangle(screen.WorkingArea.X - screen.Bounds.X, screen.WorkingArea.Y - screen.Bounds.Y, screen.WorkingArea.Width, screen.WorkingArea.Height);
                    this.WindowState = FormWindowState.Maximized;
                }
            }
        }
    }
}
