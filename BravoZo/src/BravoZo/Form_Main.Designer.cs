namespace BravoZo
{
    using System.Windows.Forms.DataVisualization.Charting;

    using GARREREL.UI;
    using RenleRel;

    partial class Form_Main
    {
        private GARREREL_ProgressButton TargetModuleSelectButton_DeviceInfo;
        private GARREREL_ProgressButton TargetModuleSelectButton_SignalTest;
        private GARREREL_ProgressButton TargetModuleSelectButton_FirmwareUpgrade;
        private GARREREL_ProgressButton TargetModuleSelectButton_TouchDeviceSettings;
        private GARREREL_ProgressButton TargetModuleSelectButton_PressureSensitivePenSettings;
        private System.Windows.Forms.PictureBox pictureBoxFolded;
        private System.Windows.Forms.Label labelSideA;
        private System.Windows.Forms.Label labelSideC;
        private System.Windows.Forms.PictureBox picStatusRight;
        private System.Windows.Forms.Timer timerMonitor;
        private System.Windows.Forms.Timer timerTitleBar;
        private System.Windows.Forms.Timer timerVersion;
        private System.Windows.Forms.Label DortetoThreshold_Tooltip;
        private GARREREL_ProgressButton DebugButton;
        private System.Windows.Forms.ToolStripMenuItem menuItemLogWatch;
        private System.Windows.Forms.ToolStripMenuItem menuItemReportFolder;
        private System.Windows.Forms.ToolStripMenuItem menuItemExportLog;

        #region 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ChartArea chartArea1 = new ChartArea();
            ChartArea chartArea2 = new ChartArea();
            ChartArea chartArea3 = new ChartArea();
            ChartArea chartArea4 = new ChartArea();
            ChartArea chartArea5 = new ChartArea();
            ChartArea chartArea6 = new ChartArea();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.labelBanner = new System.Windows.Forms.Label();
            this.panelStatus = new System.Windows.Forms.Panel();
            this.layoutDeviceInfo = new System.Windows.Forms.TableLayoutPanel();
            this.layoutSide3 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide4 = new System.Windows.Forms.Label();
            this.labelValueG = new System.Windows.Forms.Label();
            this.layoutSide4 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide5 = new System.Windows.Forms.Label();
            this.labelValueF = new System.Windows.Forms.Label();
            this.labelSide6 = new System.Windows.Forms.Label();
            this.layoutSide5 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide7 = new System.Windows.Forms.Label();
            this.labelValueE = new System.Windows.Forms.Label();
            this.labelSide8 = new System.Windows.Forms.Label();
            this.layoutSide6 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide9 = new System.Windows.Forms.Label();
            this.labelValueD = new System.Windows.Forms.Label();
            this.labelSide10 = new System.Windows.Forms.Label();
            this.layoutSide7 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide11 = new System.Windows.Forms.Label();
            this.labelValueC = new System.Windows.Forms.Label();
            this.labelSide12 = new System.Windows.Forms.Label();
            this.chipInfoLayout = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide13 = new System.Windows.Forms.Label();
            this.chipPlatformLabel = new System.Windows.Forms.Label();
            this.labelSide14 = new System.Windows.Forms.Label();
            this.layoutSide9 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide15 = new System.Windows.Forms.Label();
            this.labelValueB = new System.Windows.Forms.Label();
            this.labelSide16 = new System.Windows.Forms.Label();
            this.layoutSide10 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide17 = new System.Windows.Forms.Label();
            this.labelValueA = new System.Windows.Forms.Label();
            this.labelSide18 = new System.Windows.Forms.Label();
            this.panelLogo = new System.Windows.Forms.Panel();
            this.picStatusLeft = new System.Windows.Forms.PictureBox();
            this.labelLogo = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.panelDetails = new System.Windows.Forms.Panel();
            this.pictureBoxFolded = new System.Windows.Forms.PictureBox();
            this.chartLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.chartQuinary = new Chart();
            this.chartOne = new Chart();
            this.chartSenary = new Chart();
            this.chartFive = new Chart();
            this.chartFour = new Chart();
            this.chartSecondary = new Chart();
            this.layoutGraphs = new System.Windows.Forms.TableLayoutPanel();
            this.buttonStep6 = new GARREREL_ProgressButton();
            this.labelSummary = new System.Windows.Forms.Label();
            this.jitterLabel = new System.Windows.Forms.Label();
            this.pictureDetails = new System.Windows.Forms.PictureBox();
            this.pictureResult = new System.Windows.Forms.PictureBox();
            this.layoutSummary = new System.Windows.Forms.TableLayoutPanel();
            this.summaryBox = new System.Windows.Forms.RichTextBox();
            this.detailBox = new System.Windows.Forms.RichTextBox();
            this.panelSummary = new System.Windows.Forms.Panel();
            this.layoutLog = new System.Windows.Forms.TableLayoutPanel();
            this.logBox = new System.Windows.Forms.RichTextBox();
            this.busyLayout = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide45 = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.layoutBottom = new System.Windows.Forms.TableLayoutPanel();
            this.actionLayout = new System.Windows.Forms.TableLayoutPanel();
            this.PrimaryButton = new GARREREL_ProgressButton();
            this.SecondaryButton = new GARREREL_ProgressButton();
            this.TertiaryButton = new GARREREL_ProgressButton();
            this.QuaternaryButton = new GARREREL_ProgressButton();
            this.buttonStep3 = new GARREREL_ProgressButton();
            this.panelMiddle = new System.Windows.Forms.Panel();
            this.labelProgress = new System.Windows.Forms.Label();
            this.layoutWaiting = new System.Windows.Forms.TableLayoutPanel();
            this.labelWaiting = new System.Windows.Forms.Label();
            this.idleLabel = new System.Windows.Forms.Label();
            this.layoutSide25 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide52 = new System.Windows.Forms.Label();
            this.fileIcon = new System.Windows.Forms.PictureBox();
            this.fileNameLabel = new System.Windows.Forms.Label();
            this.labelSide53 = new System.Windows.Forms.Label();
            this.layoutSide24 = new System.Windows.Forms.TableLayoutPanel();
            this.labelMiddle3 = new System.Windows.Forms.Label();
            this.labelMiddle6 = new System.Windows.Forms.Label();
            this.labelMiddle7 = new System.Windows.Forms.Label();
            this.layoutSide23 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide49 = new System.Windows.Forms.Label();
            this.emptyIcon = new System.Windows.Forms.PictureBox();
            this.labelFileName = new System.Windows.Forms.Label();
            this.labelSide50 = new System.Windows.Forms.Label();
            this.pictureMiddle = new System.Windows.Forms.PictureBox();
            this.panelTop = new System.Windows.Forms.Panel();
            this.koInfoPanel = new System.Windows.Forms.TableLayoutPanel();
            this.buttonStep2 = new GARREREL_ProgressButton();
            this.koPathLabel = new System.Windows.Forms.Label();
            this.labelSide47 = new System.Windows.Forms.Label();
            this.koVersionLabel = new System.Windows.Forms.Label();
            this.layoutFirmwareInfo = new System.Windows.Forms.TableLayoutPanel();
            this.buttonStep1 = new GARREREL_ProgressButton();
            this.firmwarePathLabel = new System.Windows.Forms.Label();
            this.labelMiddle1 = new System.Windows.Forms.Label();
            this.firmwareSizeLabel = new System.Windows.Forms.Label();
            this.labelMiddle2 = new System.Windows.Forms.Label();
            this.firmwareVersionLabel = new System.Windows.Forms.Label();
            this.layoutTop = new System.Windows.Forms.TableLayoutPanel();
            this.labelTop = new System.Windows.Forms.Label();
            this.buttonRecord = new GARREREL_ProgressButton();
            this.flashingPoint = new GARREREL_FlashingPoint();
            this.buttonStep16 = new GARREREL_ProgressButton();
            this.buttonStep17 = new GARREREL_ProgressButton();
            this.panelSide2 = new System.Windows.Forms.Panel();
            this.labelSideProgress = new System.Windows.Forms.Label();
            this.layoutSideDeviceInfo = new System.Windows.Forms.TableLayoutPanel();
            this.layoutSide12 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide20 = new System.Windows.Forms.Label();
            this.labelSideA = new System.Windows.Forms.Label();
            this.labelSide21 = new System.Windows.Forms.Label();
            this.labelSide22 = new System.Windows.Forms.Label();
            this.layoutSide13 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide24 = new System.Windows.Forms.Label();
            this.labelSideNote = new System.Windows.Forms.Label();
            this.labelSide25 = new System.Windows.Forms.Label();
            this.layoutSide14 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide26 = new System.Windows.Forms.Label();
            this.labelSideC = new System.Windows.Forms.Label();
            this.labelSide27 = new System.Windows.Forms.Label();
            this.labelSide28 = new System.Windows.Forms.Label();
            this.layoutSide15 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide30 = new System.Windows.Forms.Label();
            this.labelSideDateCode = new System.Windows.Forms.Label();
            this.labelSide31 = new System.Windows.Forms.Label();
            this.layoutSide16 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide32 = new System.Windows.Forms.Label();
            this.labelSide33 = new System.Windows.Forms.Label();
            this.layoutSideChipPlatform = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide34 = new System.Windows.Forms.Label();
            this.labelSideChipPlatform = new System.Windows.Forms.Label();
            this.labelSide35 = new System.Windows.Forms.Label();
            this.layoutSide18 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide37 = new System.Windows.Forms.Label();
            this.labelSideProductCode = new System.Windows.Forms.Label();
            this.labelSide38 = new System.Windows.Forms.Label();
            this.layoutSide19 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide40 = new System.Windows.Forms.Label();
            this.labelSidePartId = new System.Windows.Forms.Label();
            this.labelSide41 = new System.Windows.Forms.Label();
            this.picStatusRight = new System.Windows.Forms.PictureBox();
            this.panelSide = new System.Windows.Forms.Panel();
            this.panelSide4 = new System.Windows.Forms.Panel();
            this.buttonStep4 = new GARREREL_ProgressButton();
            this.buttonStep5 = new GARREREL_ProgressButton();
            this.labelSide48 = new System.Windows.Forms.Label();
            this.panelTouchModeButtons = new System.Windows.Forms.Panel();
            this.buttonStep10 = new GARREREL_ProgressButton();
            this.buttonStep11 = new GARREREL_ProgressButton();
            this.buttonStep12 = new GARREREL_ProgressButton();
            this.layoutTouchMode = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide3 = new System.Windows.Forms.Label();
            this.labelTouchMode = new System.Windows.Forms.Label();
            this.labelSide = new System.Windows.Forms.Label();
            this.panelPenSettings = new System.Windows.Forms.Panel();
            this.layoutDetails = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide62 = new System.Windows.Forms.Label();
            this.DebugButton = new GARREREL_ProgressButton();
            this.MessageLabel = new System.Windows.Forms.Label();
            this.layoutPenStatus = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide67 = new System.Windows.Forms.Label();
            this.PenStatusLabel = new System.Windows.Forms.Label();
            this.labelSide70 = new System.Windows.Forms.Label();
            this.layoutRun = new System.Windows.Forms.TableLayoutPanel();
            this.RunButton = new GARREREL_ProgressButton();
            this.RunStatusLabel = new System.Windows.Forms.Label();
            this.layoutScan = new System.Windows.Forms.TableLayoutPanel();
            this.ScanButton = new GARREREL_ProgressButton();
            this.ScanPanel = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide60 = new System.Windows.Forms.Label();
            this.labelSide61 = new System.Windows.Forms.Label();
            this.DetailPanel = new System.Windows.Forms.TableLayoutPanel();
            this.labelSide59 = new System.Windows.Forms.Label();
            this.SignalValueLabel = new System.Windows.Forms.Label();
            this.ThresholdStatusLabel = new System.Windows.Forms.Label();
            this.DortetoThreshold_Tooltip = new System.Windows.Forms.Label();
            this.StatusPanel = new System.Windows.Forms.TableLayoutPanel();
            this.StatusImage = new System.Windows.Forms.PictureBox();
            this.ResultLabel = new System.Windows.Forms.Label();
            this.labelSide58 = new System.Windows.Forms.Label();
            this.foldPanel = new GARREREL_SlidingPanel();
            this.dockPanel = new System.Windows.Forms.Panel();
            this.panelFooter = new System.Windows.Forms.Panel();
            this.layoutSide = new System.Windows.Forms.TableLayoutPanel();
            this.TargetModuleSelectButton_DeviceInfo = new GARREREL_ProgressButton();
            this.TargetModuleSelectButton_SignalTest = new GARREREL_ProgressButton();
            this.TargetModuleSelectButton_FirmwareUpgrade = new GARREREL_ProgressButton();
            this.TargetModuleSelectButton_TouchDeviceSettings = new GARREREL_ProgressButton();
            this.TargetModuleSelectButton_PressureSensitivePenSettings = new GARREREL_ProgressButton();
            this.buttonStep9 = new GARREREL_ProgressButton();
            this.panel_TitleBar = new GARREREL_LinearGradientPanel();
            this.picBox_AppIcon = new System.Windows.Forms.PictureBox();
            this.label_TitleBar_Title = new System.Windows.Forms.Label();
            this.label_TitleBar_AppVersion = new System.Windows.Forms.Label();
            this.layoutTitleBar = new System.Windows.Forms.TableLayoutPanel();
            this.picBox_TitleBar_ExceptionWarning = new System.Windows.Forms.PictureBox();
            this.btnMenu = new GARREREL_FlatStyleButton();
            this.btn_TitleBar_FormMinimize = new GARREREL_FlatStyleButton();
            this.btn_TitleBar_FormMaximize = new GARREREL_FlatStyleButton();
            this.btn_TitleBar_CloseForm = new GARREREL_FlatStyleButton();
            this.menu_App = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.timer_HitReg_FormTitle = new System.Windows.Forms.Timer(this.components);
            this.timer_HitReg_AppVersion = new System.Windows.Forms.Timer(this.components);
            this.bannerTimer = new System.Windows.Forms.Timer(this.components);
            this.menuChart = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.signalTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
            this.blinkTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTipWarning = new System.Windows.Forms.ToolTip(this.components);
            this.timerMonitor = new System.Windows.Forms.Timer(this.components);
            this.timerTitleBar = new System.Windows.Forms.Timer(this.components);
            this.timerVersion = new System.Windows.Forms.Timer(this.components);
            this.appMenu_Item_Quit = new System.Windows.Forms.ToolStripMenuItem();
            this.appMenu_Item_Restart = new System.Windows.Forms.ToolStripMenuItem();
            this.appMenu_Item_OpenAppDirectory = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemChinese = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemEnableNgSound = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemLogWatch = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemReportFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemExportLog = new System.Windows.Forms.ToolStripMenuItem();
            this.contentPanel.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.panelStatus.SuspendLayout();
            this.layoutDeviceInfo.SuspendLayout();
            this.layoutSide3.SuspendLayout();
            this.layoutSide4.SuspendLayout();
            this.layoutSide5.SuspendLayout();
            this.layoutSide6.SuspendLayout();
            this.layoutSide7.SuspendLayout();
            this.chipInfoLayout.SuspendLayout();
            this.layoutSide9.SuspendLayout();
            this.layoutSide10.SuspendLayout();
            this.panelLogo.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.panelDetails.SuspendLayout();
            this.chartLayoutPanel.SuspendLayout();
            this.layoutGraphs.SuspendLayout();
            this.layoutSummary.SuspendLayout();
            this.panelSummary.SuspendLayout();
            this.layoutLog.SuspendLayout();
            this.busyLayout.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.layoutBottom.SuspendLayout();
            this.actionLayout.SuspendLayout();
            this.panelMiddle.SuspendLayout();
            this.layoutWaiting.SuspendLayout();
            this.layoutSide25.SuspendLayout();
            this.layoutSide24.SuspendLayout();
            this.layoutSide23.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.koInfoPanel.SuspendLayout();
            this.layoutFirmwareInfo.SuspendLayout();
            this.layoutTop.SuspendLayout();
            this.panelSide2.SuspendLayout();
            this.layoutSideDeviceInfo.SuspendLayout();
            this.layoutSide12.SuspendLayout();
            this.layoutSide13.SuspendLayout();
            this.layoutSide14.SuspendLayout();
            this.layoutSide15.SuspendLayout();
            this.layoutSide16.SuspendLayout();
            this.layoutSideChipPlatform.SuspendLayout();
            this.layoutSide18.SuspendLayout();
            this.layoutSide19.SuspendLayout();
            this.panelSide.SuspendLayout();
            this.panelSide4.SuspendLayout();
            this.panelTouchModeButtons.SuspendLayout();
            this.layoutTouchMode.SuspendLayout();
            this.panelPenSettings.SuspendLayout();
            this.layoutDetails.SuspendLayout();
            this.layoutPenStatus.SuspendLayout();
            this.layoutRun.SuspendLayout();
            this.layoutScan.SuspendLayout();
            this.ScanPanel.SuspendLayout();
            this.DetailPanel.SuspendLayout();
            this.StatusPanel.SuspendLayout();
            this.foldPanel.SuspendLayout();
            this.layoutSide.SuspendLayout();
            this.panel_TitleBar.SuspendLayout();
            this.layoutTitleBar.SuspendLayout();
            this.menu_App.SuspendLayout();
            this.menuChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStatusLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFolded)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptyIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureMiddle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatusRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_AppIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_TitleBar_ExceptionWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.panelRight);
            this.contentPanel.Controls.Add(this.panelStatus);
            this.contentPanel.Controls.Add(this.panelLeft);
            this.contentPanel.Controls.Add(this.panelSummary);
            this.contentPanel.Controls.Add(this.panelSide);
            this.contentPanel.Controls.Add(this.panelPenSettings);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.TabIndex = 0;
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.labelBanner);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(300, 40);
            this.panelRight.TabIndex = 0;
            this.panelRight.Visible = false;
            // 
            // labelBanner
            // 
            this.labelBanner.AutoSize = true;
            this.labelBanner.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 12F);
            this.labelBanner.ForeColor = System.Drawing.Color.White;
            this.labelBanner.Location = new System.Drawing.Point(20, 10);
            this.labelBanner.Name = "labelBanner";
            this.labelBanner.TabIndex = 0;
            // 
            // panelStatus
            // 
            this.panelStatus.Controls.Add(this.layoutDeviceInfo);
            this.panelStatus.Controls.Add(this.panelLogo);
            this.panelStatus.Controls.Add(this.labelStatus);
            this.panelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStatus.Name = "DeviceInfo_ModulePages";
            this.panelStatus.TabIndex = 1;
            // 
            // layoutDeviceInfo
            // 
            this.layoutDeviceInfo.ColumnCount = 1;
            this.layoutDeviceInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutDeviceInfo.Controls.Add(this.layoutSide3, 0, 0);
            this.layoutDeviceInfo.Controls.Add(this.layoutSide4, 0, 1);
            this.layoutDeviceInfo.Controls.Add(this.layoutSide5, 0, 2);
            this.layoutDeviceInfo.Controls.Add(this.layoutSide6, 0, 3);
            this.layoutDeviceInfo.Controls.Add(this.layoutSide7, 0, 4);
            this.layoutDeviceInfo.Controls.Add(this.chipInfoLayout, 0, 5);
            this.layoutDeviceInfo.Controls.Add(this.layoutSide9, 0, 6);
            this.layoutDeviceInfo.Controls.Add(this.layoutSide10, 0, 7);
            this.layoutDeviceInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutDeviceInfo.Name = "layoutDeviceInfo";
            this.layoutDeviceInfo.RowCount = 8;
            this.layoutDeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.layoutDeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.layoutDeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.layoutDeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.layoutDeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.layoutDeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.layoutDeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.layoutDeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.layoutDeviceInfo.TabIndex = 0;
            // 
            // layoutSide3
            // 
            this.layoutSide3.ColumnCount = 2;
            this.layoutSide3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutSide3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutSide3.Controls.Add(this.labelSide4, 0, 0);
            this.layoutSide3.Controls.Add(this.labelValueG, 1, 0);
            this.layoutSide3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutSide3.Name = "layoutSide3";
            this.layoutSide3.RowCount = 1;
            this.layoutSide3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutSide3.TabIndex = 0;
            // 
            // labelSide4
            // 
            this.labelSide4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide4.Name = "labelSide4";
            this.labelSide4.TabIndex = 0;
            // 
            // labelValueG
            // 
            this.labelValueG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelValueG.Name = "labelValueG";
            this.labelValueG.TabIndex = 1;
            // 
            // layoutSide4
            // 
            this.layoutSide4.ColumnCount = 3;
            this.layoutSide4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide4.Controls.Add(this.labelSide5, 0, 0);
            this.layoutSide4.Controls.Add(this.labelValueF, 1, 0);
            this.layoutSide4.Controls.Add(this.labelSide6, 2, 0);
            this.layoutSide4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutSide4.Name = "layoutSide4";
            this.layoutSide4.RowCount = 1;
            this.layoutSide4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutSide4.TabIndex = 1;
            // 
            // labelSide5
            // 
            this.labelSide5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide5.Name = "labelSide5";
            this.labelSide5.TabIndex = 0;
            // 
            // labelValueF
            // 
            this.labelValueF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelValueF.Name = "labelValueF";
            this.labelValueF.TabIndex = 1;
            // 
            // labelSide6
            // 
            this.labelSide6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide6.Name = "labelSide6";
            this.labelSide6.TabIndex = 2;
            // 
            // layoutSide5
            // 
            this.layoutSide5.ColumnCount = 3;
            this.layoutSide5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide5.Controls.Add(this.labelSide7, 0, 0);
            this.layoutSide5.Controls.Add(this.labelValueE, 1, 0);
            this.layoutSide5.Controls.Add(this.labelSide8, 2, 0);
            this.layoutSide5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutSide5.Name = "layoutSide5";
            this.layoutSide5.RowCount = 1;
            this.layoutSide5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutSide5.TabIndex = 2;
            // 
            // labelSide7
            // 
            this.labelSide7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide7.Name = "labelSide7";
            this.labelSide7.TabIndex = 0;
            // 
            // labelValueE
            // 
            this.labelValueE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelValueE.Name = "labelValueE";
            this.labelValueE.TabIndex = 1;
            // 
            // labelSide8
            // 
            this.labelSide8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide8.Name = "labelSide8";
            this.labelSide8.TabIndex = 2;
            // 
            // layoutSide6
            // 
            this.layoutSide6.ColumnCount = 3;
            this.layoutSide6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide6.Controls.Add(this.labelSide9, 0, 0);
            this.layoutSide6.Controls.Add(this.labelValueD, 1, 0);
            this.layoutSide6.Controls.Add(this.labelSide10, 2, 0);
            this.layoutSide6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutSide6.Name = "layoutSide6";
            this.layoutSide6.RowCount = 1;
            this.layoutSide6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutSide6.TabIndex = 3;
            // 
            // labelSide9
            // 
            this.labelSide9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide9.Name = "labelSide9";
            this.labelSide9.TabIndex = 0;
            // 
            // labelValueD
            // 
            this.labelValueD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelValueD.Name = "labelValueD";
            this.labelValueD.TabIndex = 1;
            // 
            // labelSide10
            // 
            this.labelSide10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide10.Name = "labelSide10";
            this.labelSide10.TabIndex = 2;
            // 
            // layoutSide7
            // 
            this.layoutSide7.ColumnCount = 3;
            this.layoutSide7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide7.Controls.Add(this.labelSide11, 0, 0);
            this.layoutSide7.Controls.Add(this.labelValueC, 1, 0);
            this.layoutSide7.Controls.Add(this.labelSide12, 2, 0);
            this.layoutSide7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutSide7.Name = "layoutSide7";
            this.layoutSide7.RowCount = 1;
            this.layoutSide7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutSide7.TabIndex = 4;
            // 
            // labelSide11
            // 
            this.labelSide11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide11.Name = "labelSide11";
            this.labelSide11.TabIndex = 0;
            // 
            // labelValueC
            // 
            this.labelValueC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelValueC.Name = "labelValueC";
            this.labelValueC.TabIndex = 1;
            // 
            // labelSide12
            // 
            this.labelSide12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide12.Name = "labelSide12";
            this.labelSide12.TabIndex = 2;
            // 
            // chipInfoLayout
            // 
            this.chipInfoLayout.ColumnCount = 3;
            this.chipInfoLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.chipInfoLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.chipInfoLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.chipInfoLayout.Controls.Add(this.labelSide13, 0, 0);
            this.chipInfoLayout.Controls.Add(this.chipPlatformLabel, 1, 0);
            this.chipInfoLayout.Controls.Add(this.labelSide14, 2, 0);
            this.chipInfoLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chipInfoLayout.Name = "chipInfoLayout";
            this.chipInfoLayout.RowCount = 1;
            this.chipInfoLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.chipInfoLayout.TabIndex = 5;
            this.chipInfoLayout.Visible = false;
            // 
            // labelSide13
            // 
            this.labelSide13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide13.Name = "labelSide13";
            this.labelSide13.TabIndex = 0;
            // 
            // chipPlatformLabel
            // 
            this.chipPlatformLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chipPlatformLabel.Name = "chipPlatformLabel";
            this.chipPlatformLabel.TabIndex = 1;
            // 
            // labelSide14
            // 
            this.labelSide14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide14.Name = "labelSide14";
            this.labelSide14.TabIndex = 2;
            // 
            // layoutSide9
            // 
            this.layoutSide9.ColumnCount = 3;
            this.layoutSide9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide9.Controls.Add(this.labelSide15, 0, 0);
            this.layoutSide9.Controls.Add(this.labelValueB, 1, 0);
            this.layoutSide9.Controls.Add(this.labelSide16, 2, 0);
            this.layoutSide9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutSide9.Name = "layoutSide9";
            this.layoutSide9.RowCount = 1;
            this.layoutSide9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutSide9.TabIndex = 6;
            // 
            // labelSide15
            // 
            this.labelSide15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide15.Name = "labelSide15";
            this.labelSide15.TabIndex = 0;
            // 
            // labelValueB
            // 
            this.labelValueB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelValueB.Name = "labelValueB";
            this.labelValueB.TabIndex = 1;
            // 
            // labelSide16
            // 
            this.labelSide16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide16.Name = "labelSide16";
            this.labelSide16.TabIndex = 2;
            // 
            // layoutSide10
            // 
            this.layoutSide10.ColumnCount = 3;
            this.layoutSide10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide10.Controls.Add(this.labelSide17, 0, 0);
            this.layoutSide10.Controls.Add(this.labelValueA, 1, 0);
            this.layoutSide10.Controls.Add(this.labelSide18, 2, 0);
            this.layoutSide10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutSide10.Name = "layoutSide10";
            this.layoutSide10.RowCount = 1;
            this.layoutSide10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutSide10.TabIndex = 7;
            // 
            // labelSide17
            // 
            this.labelSide17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide17.Name = "labelSide17";
            this.labelSide17.TabIndex = 0;
            // 
            // labelValueA
            // 
            this.labelValueA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelValueA.Name = "labelValueA";
            this.labelValueA.TabIndex = 1;
            // 
            // labelSide18
            // 
            this.labelSide18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide18.Name = "labelSide18";
            this.labelSide18.TabIndex = 2;
            // 
            // panelLogo
            // 
            this.panelLogo.Controls.Add(this.picStatusLeft);
            this.panelLogo.Controls.Add(this.labelLogo);
            this.panelLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLogo.Name = "panelLogo";
            this.panelLogo.Size = new System.Drawing.Size(200, 60);
            this.panelLogo.TabIndex = 1;
            // 
            // picStatusLeft
            // 
            this.picStatusLeft.Image = Properties.Resources.GetBlueIconBitmap();
            this.picStatusLeft.Location = new System.Drawing.Point(10, 10);
            this.picStatusLeft.Name = "picStatusLeft";
            this.picStatusLeft.Size = new System.Drawing.Size(40, 40);
            this.picStatusLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picStatusLeft.TabIndex = 0;
            // 
            // labelLogo
            // 
            this.labelLogo.AutoSize = true;
            this.labelLogo.Location = new System.Drawing.Point(60, 22);
            this.labelLogo.Name = "labelLogo";
            this.labelLogo.TabIndex = 1;
            // 
            // labelStatus
            // 
            this.labelStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelStatus.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 14F);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(200, 40);
            this.labelStatus.TabIndex = 2;
            this.labelStatus.Text = "Device Info";
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.panelDetails);
            this.panelLeft.Controls.Add(this.layoutGraphs);
            this.panelLeft.Controls.Add(this.layoutSummary);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeft.Name = "SignalTest_ModulePages";
            this.panelLeft.TabIndex = 2;
            this.panelLeft.Visible = false;
            // 
            // panelDetails
            // 
            this.panelDetails.Controls.Add(this.pictureBoxFolded);
            this.panelDetails.Controls.Add(this.chartLayoutPanel);
            this.panelDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDetails.Name = "panelDetails";
            this.panelDetails.TabIndex = 0;
            this.panelDetails.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawDividerLine);
            this.panelDetails.SizeChanged += new System.EventHandler(this.RepaintDividerLine);
            // 
            // pictureBoxFolded
            // 
            this.pictureBoxFolded.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxFolded.Image = Properties.Resources.GetModelInfoBitmap();
            this.pictureBoxFolded.Name = "pictureBoxFolded";
            this.pictureBoxFolded.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxFolded.TabIndex = 0;
            this.pictureBoxFolded.Visible = false;
            this.pictureBoxFolded.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ToggleFold);
            // 
            // chartLayoutPanel
            // 
            this.chartLayoutPanel.ColumnCount = 3;
            this.chartLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.chartLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.chartLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.chartLayoutPanel.Controls.Add(this.chartQuinary, 0, 0);
            this.chartLayoutPanel.Controls.Add(this.chartOne, 1, 0);
            this.chartLayoutPanel.Controls.Add(this.chartSenary, 2, 0);
            this.chartLayoutPanel.Controls.Add(this.chartFive, 0, 1);
            this.chartLayoutPanel.Controls.Add(this.chartFour, 1, 1);
            this.chartLayoutPanel.Controls.Add(this.chartSecondary, 2, 1);
            this.chartLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartLayoutPanel.Name = "chartLayoutPanel";
            this.chartLayoutPanel.RowCount = 2;
            this.chartLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.chartLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.chartLayoutPanel.TabIndex = 1;
            // 
            // chartQuinary
            // 
            this.chartQuinary.ChartAreas.Add(chartArea1);
            this.chartQuinary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartQuinary.Name = "chartQuinary";
            this.chartQuinary.TabIndex = 0;
            // 
            // chartOne
            // 
            this.chartOne.ChartAreas.Add(chartArea2);
            this.chartOne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartOne.Name = "chartOne";
            this.chartOne.TabIndex = 1;
            // 
            // chartSenary
            // 
            this.chartSenary.ChartAreas.Add(chartArea3);
            this.chartSenary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartSenary.Name = "chartSenary";
            this.chartSenary.TabIndex = 2;
            // 
            // chartFive
            // 
            this.chartFive.ChartAreas.Add(chartArea4);
            this.chartFive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartFive.Name = "chartFive";
            this.chartFive.TabIndex = 3;
            // 
            // chartFour
            // 
            this.chartFour.ChartAreas.Add(chartArea5);
            this.chartFour.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartFour.Name = "chartFour";
            this.chartFour.TabIndex = 4;
            // 
            // chartSecondary
            // 
            this.chartSecondary.ChartAreas.Add(chartArea6);
            this.chartSecondary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartSecondary.Name = "chartSecondary";
            this.chartSecondary.TabIndex = 5;
            // 
            // layoutGraphs
            // 
            this.layoutGraphs.ColumnCount = 5;
            this.layoutGraphs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.layoutGraphs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.layoutGraphs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.layoutGraphs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.layoutGraphs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.layoutGraphs.Controls.Add(this.buttonStep6, 0, 0);
            this.layoutGraphs.Controls.Add(this.labelSummary, 1, 0);
            this.layoutGraphs.Controls.Add(this.jitterLabel, 2, 0);
            this.layoutGraphs.Controls.Add(this.pictureDetails, 3, 0);
            this.layoutGraphs.Controls.Add(this.pictureResult, 4, 0);
            this.layoutGraphs.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutGraphs.Name = "layoutGraphs";
            this.layoutGraphs.RowCount = 1;
            this.layoutGraphs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutGraphs.Size = new System.Drawing.Size(200, 60);
            this.layoutGraphs.TabIndex = 1;
            // 
            // buttonStep6
            // 
            this.buttonStep6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonStep6.Name = "buttonStep6";
            this.buttonStep6.TabIndex = 0;
            this.buttonStep6.Text = "Signal Test";
            this.buttonStep6.Click += new System.EventHandler(this.OnSignalTestClick);
            // 
            // labelSummary
            // 
            this.labelSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSummary.Name = "labelSummary";
            this.labelSummary.TabIndex = 1;
            // 
            // jitterLabel
            // 
            this.jitterLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jitterLabel.Name = "jitterLabel";
            this.jitterLabel.TabIndex = 2;
            // 
            // pictureDetails
            // 
            this.pictureDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureDetails.Name = "pictureDetails";
            this.pictureDetails.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureDetails.TabIndex = 3;
            // 
            // pictureResult
            // 
            this.pictureResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureResult.Name = "pictureResult";
            this.pictureResult.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureResult.TabIndex = 4;
            // 
            // layoutSummary
            // 
            this.layoutSummary.ColumnCount = 1;
            this.layoutSummary.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutSummary.Controls.Add(this.summaryBox, 0, 0);
            this.layoutSummary.Controls.Add(this.detailBox, 0, 1);
            this.layoutSummary.Dock = System.Windows.Forms.DockStyle.Right;
            this.layoutSummary.Name = "layoutSummary";
            this.layoutSummary.RowCount = 2;
            this.layoutSummary.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.layoutSummary.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.layoutSummary.Size = new System.Drawing.Size(250, 600);
            this.layoutSummary.TabIndex = 2;
            // 
            // summaryBox
            // 
            this.summaryBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.summaryBox.Name = "summaryBox";
            this.summaryBox.TabIndex = 0;
            // 
            // detailBox
            // 
            this.detailBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailBox.Name = "detailBox";
            this.detailBox.TabIndex = 1;
            // 
            // panelSummary
            // 
            this.panelSummary.Controls.Add(this.layoutLog);
            this.panelSummary.Controls.Add(this.busyLayout);
            this.panelSummary.Controls.Add(this.panelBottom);
            this.panelSummary.Controls.Add(this.panelMiddle);
            this.panelSummary.Controls.Add(this.panelTop);
            this.panelSummary.Controls.Add(this.panelSide2);
            this.panelSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSummary.Name = "FirmwareUpgrade_ModulePages";
            this.panelSummary.TabIndex = 3;
            this.panelSummary.Visible = false;
            // 
            // layoutLog
            // 
            this.layoutLog.ColumnCount = 1;
            this.layoutLog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutLog.Controls.Add(this.logBox, 0, 0);
            this.layoutLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutLog.Name = "layoutLog";
            this.layoutLog.RowCount = 1;
            this.layoutLog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.layoutLog.TabIndex = 0;
            // 
            // logBox
            // 
            this.logBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logBox.Name = "logBox";
            this.logBox.TabIndex = 0;
            // 
            // busyLayout
            // 
            this.busyLayout.ColumnCount = 1;
            this.busyLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.busyLayout.Controls.Add(this.labelSide45, 0, 0);
            this.busyLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.busyLayout.Name = "busyLayout";
            this.busyLayout.RowCount = 1;
            this.busyLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.busyLayout.Size = new System.Drawing.Size(200, 40);
            this.busyLayout.TabIndex = 1;
            this.busyLayout.Visible = false;
            // 
            // labelSide45
            // 
            this.labelSide45.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide45.Name = "labelSide45";
            this.labelSide45.TabIndex = 0;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.layoutBottom);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(200, 60);
            this.panelBottom.TabIndex = 2;
            // 
            // layoutBottom
            // 
            this.layoutBottom.ColumnCount = 1;
            this.layoutBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutBottom.Controls.Add(this.actionLayout, 0, 0);
            this.layoutBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutBottom.Name = "layoutBottom";
            this.layoutBottom.RowCount = 1;
            this.layoutBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.layoutBottom.TabIndex = 0;
            this.layoutBottom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnTableMouseDown);
            // 
            // actionLayout
            // 
            this.actionLayout.ColumnCount = 5;
            this.actionLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.actionLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.actionLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.actionLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.actionLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.actionLayout.Controls.Add(this.PrimaryButton, 0, 0);
            this.actionLayout.Controls.Add(this.SecondaryButton, 1, 0);
            this.actionLayout.Controls.Add(this.TertiaryButton, 2, 0);
            this.actionLayout.Controls.Add(this.QuaternaryButton, 3, 0);
            this.actionLayout.Controls.Add(this.buttonStep3, 4, 0);
            this.actionLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actionLayout.Name = "actionLayout";
            this.actionLayout.RowCount = 1;
            this.actionLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.actionLayout.TabIndex = 0;
            // 
            // PrimaryButton
            // 
            this.PrimaryButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PrimaryButton.Name = "PrimaryButton";
            this.PrimaryButton.TabIndex = 0;
            this.PrimaryButton.Text = "Flash";
            this.PrimaryButton.Click += new System.EventHandler(this.OnFlashClick);
            // 
            // SecondaryButton
            // 
            this.SecondaryButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SecondaryButton.Name = "SecondaryButton";
            this.SecondaryButton.TabIndex = 1;
            this.SecondaryButton.Text = "Read Firmware";
            this.SecondaryButton.Click += new System.EventHandler(this.ReadFirmware_Click);
            // 
            // TertiaryButton
            // 
            this.TertiaryButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TertiaryButton.Name = "TertiaryButton";
            this.TertiaryButton.TabIndex = 2;
            this.TertiaryButton.Text = "Send";
            this.TertiaryButton.Click += new System.EventHandler(this.SendFirmware_Click);
            // 
            // QuaternaryButton
            // 
            this.QuaternaryButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.QuaternaryButton.Name = "QuaternaryButton";
            this.QuaternaryButton.TabIndex = 3;
            this.QuaternaryButton.Text = "Reset";
            this.QuaternaryButton.Click += new System.EventHandler(this.ResetDevice_Click);
            // 
            // buttonStep3
            // 
            this.buttonStep3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonStep3.Name = "buttonStep3";
            this.buttonStep3.TabIndex = 4;
            this.buttonStep3.Text = "Backup";
            this.buttonStep3.Click += new System.EventHandler(this.OnBackupClick);
            // 
            // panelMiddle
            // 
            this.panelMiddle.Controls.Add(this.labelProgress);
            this.panelMiddle.Controls.Add(this.layoutWaiting);
            this.panelMiddle.Controls.Add(this.layoutSide25);
            this.panelMiddle.Controls.Add(this.layoutSide24);
            this.panelMiddle.Controls.Add(this.layoutSide23);
            this.panelMiddle.Controls.Add(this.pictureMiddle);
            this.panelMiddle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMiddle.Name = "panelMiddle";
            this.panelMiddle.Size = new System.Drawing.Size(200, 140);
            this.panelMiddle.TabIndex = 3;
            // 
            // labelProgress
            // 
            this.labelProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.TabIndex = 0;
            // 
            // layoutWaiting
            // 
            this.layoutWaiting.ColumnCount = 2;
            this.layoutWaiting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutWaiting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutWaiting.Controls.Add(this.labelWaiting, 0, 0);
            this.layoutWaiting.Controls.Add(this.idleLabel, 1, 0);
            this.layoutWaiting.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutWaiting.Name = "layoutWaiting";
            this.layoutWaiting.RowCount = 1;
            this.layoutWaiting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutWaiting.Size = new System.Drawing.Size(200, 28);
            this.layoutWaiting.TabIndex = 1;
            // 
            // labelWaiting
            // 
            this.labelWaiting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelWaiting.Name = "labelWaiting";
            this.labelWaiting.TabIndex = 0;
            // 
            // idleLabel
            // 
            this.idleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.idleLabel.Name = "idleLabel";
            this.idleLabel.TabIndex = 1;
            // 
            // layoutSide25
            // 
            this.layoutSide25.ColumnCount = 4;
            this.layoutSide25.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.layoutSide25.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.layoutSide25.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.layoutSide25.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.layoutSide25.Controls.Add(this.labelSide52, 0, 0);
            this.layoutSide25.Controls.Add(this.fileIcon, 1, 0);
            this.layoutSide25.Controls.Add(this.fileNameLabel, 2, 0);
            this.layoutSide25.Controls.Add(this.labelSide53, 3, 0);
            this.layoutSide25.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutSide25.Name = "layoutSide25";
            this.layoutSide25.RowCount = 1;
            this.layoutSide25.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutSide25.Size = new System.Drawing.Size(200, 28);
            this.layoutSide25.TabIndex = 2;
            // 
            // labelSide52
            // 
            this.labelSide52.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide52.Name = "labelSide52";
            this.labelSide52.TabIndex = 0;
            // 
            // fileIcon
            // 
            this.fileIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileIcon.Image = Properties.Resources.GetCopyBitmap();
            this.fileIcon.Name = "fileIcon";
            this.fileIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.fileIcon.TabIndex = 1;
            // 
            // fileNameLabel
            // 
            this.fileNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileNameLabel.Name = "fileNameLabel";
            this.fileNameLabel.TabIndex = 2;
            // 
            // labelSide53
            // 
            this.labelSide53.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide53.Name = "labelSide53";
            this.labelSide53.TabIndex = 3;
            // 
            // layoutSide24
            // 
            this.layoutSide24.ColumnCount = 3;
            this.layoutSide24.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide24.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide24.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide24.Controls.Add(this.labelMiddle3, 0, 0);
            this.layoutSide24.Controls.Add(this.labelMiddle6, 1, 0);
            this.layoutSide24.Controls.Add(this.labelMiddle7, 2, 0);
            this.layoutSide24.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutSide24.Name = "layoutSide24";
            this.layoutSide24.RowCount = 1;
            this.layoutSide24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutSide24.Size = new System.Drawing.Size(200, 28);
            this.layoutSide24.TabIndex = 3;
            // 
            // labelMiddle3
            // 
            this.labelMiddle3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMiddle3.Name = "labelMiddle3";
            this.labelMiddle3.TabIndex = 0;
            // 
            // labelMiddle6
            // 
            this.labelMiddle6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMiddle6.Name = "labelMiddle6";
            this.labelMiddle6.TabIndex = 1;
            // 
            // labelMiddle7
            // 
            this.labelMiddle7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMiddle7.Name = "labelMiddle7";
            this.labelMiddle7.TabIndex = 2;
            // 
            // layoutSide23
            // 
            this.layoutSide23.ColumnCount = 4;
            this.layoutSide23.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.layoutSide23.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.layoutSide23.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.layoutSide23.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.layoutSide23.Controls.Add(this.labelSide49, 0, 0);
            this.layoutSide23.Controls.Add(this.emptyIcon, 1, 0);
            this.layoutSide23.Controls.Add(this.labelFileName, 2, 0);
            this.layoutSide23.Controls.Add(this.labelSide50, 3, 0);
            this.layoutSide23.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutSide23.Name = "layoutSide23";
            this.layoutSide23.RowCount = 1;
            this.layoutSide23.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutSide23.Size = new System.Drawing.Size(200, 28);
            this.layoutSide23.TabIndex = 4;
            // 
            // labelSide49
            // 
            this.labelSide49.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide49.Name = "labelSide49";
            this.labelSide49.TabIndex = 0;
            // 
            // emptyIcon
            // 
            this.emptyIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.emptyIcon.Image = Properties.Resources.GetGotItBitmap();
            this.emptyIcon.Name = "emptyIcon";
            this.emptyIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.emptyIcon.TabIndex = 1;
            // 
            // labelFileName
            // 
            this.labelFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.TabIndex = 2;
            // 
            // labelSide50
            // 
            this.labelSide50.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide50.Name = "labelSide50";
            this.labelSide50.TabIndex = 3;
            // 
            // pictureMiddle
            // 
            this.pictureMiddle.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureMiddle.Name = "pictureMiddle";
            this.pictureMiddle.Size = new System.Drawing.Size(100, 140);
            this.pictureMiddle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureMiddle.TabIndex = 5;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.koInfoPanel);
            this.panelTop.Controls.Add(this.layoutFirmwareInfo);
            this.panelTop.Controls.Add(this.layoutTop);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(200, 110);
            this.panelTop.TabIndex = 4;
            // 
            // koInfoPanel
            // 
            this.koInfoPanel.ColumnCount = 4;
            this.koInfoPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.koInfoPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.koInfoPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.koInfoPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.koInfoPanel.Controls.Add(this.buttonStep2, 0, 0);
            this.koInfoPanel.Controls.Add(this.koPathLabel, 1, 0);
            this.koInfoPanel.Controls.Add(this.labelSide47, 2, 0);
            this.koInfoPanel.Controls.Add(this.koVersionLabel, 3, 0);
            this.koInfoPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.koInfoPanel.Name = "koInfoPanel";
            this.koInfoPanel.RowCount = 1;
            this.koInfoPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.koInfoPanel.Size = new System.Drawing.Size(200, 36);
            this.koInfoPanel.TabIndex = 0;
            // 
            // buttonStep2
            // 
            this.buttonStep2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonStep2.Name = "buttonStep2";
            this.buttonStep2.TabIndex = 0;
            this.buttonStep2.Text = "KO File";
            this.buttonStep2.Click += new System.EventHandler(this.ChooseKOFile_Click);
            // 
            // koPathLabel
            // 
            this.koPathLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.koPathLabel.Name = "koPathLabel";
            this.koPathLabel.TabIndex = 1;
            // 
            // labelSide47
            // 
            this.labelSide47.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide47.Name = "labelSide47";
            this.labelSide47.TabIndex = 2;
            // 
            // koVersionLabel
            // 
            this.koVersionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.koVersionLabel.Name = "koVersionLabel";
            this.koVersionLabel.TabIndex = 3;
            // 
            // layoutFirmwareInfo
            // 
            this.layoutFirmwareInfo.ColumnCount = 6;
            this.layoutFirmwareInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.6667F));
            this.layoutFirmwareInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.6667F));
            this.layoutFirmwareInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.6667F));
            this.layoutFirmwareInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.6667F));
            this.layoutFirmwareInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.6667F));
            this.layoutFirmwareInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.6667F));
            this.layoutFirmwareInfo.Controls.Add(this.buttonStep1, 0, 0);
            this.layoutFirmwareInfo.Controls.Add(this.firmwarePathLabel, 1, 0);
            this.layoutFirmwareInfo.Controls.Add(this.labelMiddle1, 2, 0);
            this.layoutFirmwareInfo.Controls.Add(this.firmwareSizeLabel, 3, 0);
            this.layoutFirmwareInfo.Controls.Add(this.labelMiddle2, 4, 0);
            this.layoutFirmwareInfo.Controls.Add(this.firmwareVersionLabel, 5, 0);
            this.layoutFirmwareInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutFirmwareInfo.Name = "layoutFirmwareInfo";
            this.layoutFirmwareInfo.RowCount = 1;
            this.layoutFirmwareInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutFirmwareInfo.Size = new System.Drawing.Size(200, 36);
            this.layoutFirmwareInfo.TabIndex = 1;
            // 
            // buttonStep1
            // 
            this.buttonStep1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonStep1.Name = "buttonStep1";
            this.buttonStep1.TabIndex = 0;
            this.buttonStep1.Text = "Firmware File";
            this.buttonStep1.Click += new System.EventHandler(this.ChooseFirmwareFile_Click);
            // 
            // firmwarePathLabel
            // 
            this.firmwarePathLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.firmwarePathLabel.Name = "firmwarePathLabel";
            this.firmwarePathLabel.TabIndex = 1;
            // 
            // labelMiddle1
            // 
            this.labelMiddle1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMiddle1.Name = "labelMiddle1";
            this.labelMiddle1.TabIndex = 2;
            // 
            // firmwareSizeLabel
            // 
            this.firmwareSizeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.firmwareSizeLabel.Name = "firmwareSizeLabel";
            this.firmwareSizeLabel.TabIndex = 3;
            // 
            // labelMiddle2
            // 
            this.labelMiddle2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMiddle2.Name = "labelMiddle2";
            this.labelMiddle2.TabIndex = 4;
            // 
            // firmwareVersionLabel
            // 
            this.firmwareVersionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.firmwareVersionLabel.Name = "firmwareVersionLabel";
            this.firmwareVersionLabel.TabIndex = 5;
            // 
            // layoutTop
            // 
            this.layoutTop.ColumnCount = 5;
            this.layoutTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.layoutTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.layoutTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.layoutTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.layoutTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.layoutTop.Controls.Add(this.labelTop, 0, 0);
            this.layoutTop.Controls.Add(this.buttonRecord, 1, 0);
            this.layoutTop.Controls.Add(this.flashingPoint, 2, 0);
            this.layoutTop.Controls.Add(this.buttonStep16, 3, 0);
            this.layoutTop.Controls.Add(this.buttonStep17, 4, 0);
            this.layoutTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutTop.Name = "layoutTop";
            this.layoutTop.RowCount = 1;
            this.layoutTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutTop.Size = new System.Drawing.Size(200, 36);
            this.layoutTop.TabIndex = 2;
            // 
            // labelTop
            // 
            this.labelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTop.Name = "labelTop";
            this.labelTop.TabIndex = 0;
            // 
            // buttonRecord
            // 
            this.buttonRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonRecord.Name = "buttonRecord";
            this.buttonRecord.TabIndex = 1;
            this.buttonRecord.Click += new System.EventHandler(this.OnRecordClick);
            // 
            // flashingPoint
            // 
            this.flashingPoint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flashingPoint.Name = "flashingPoint";
            this.flashingPoint.TabIndex = 2;
            this.flashingPoint.Visible = false;
            // 
            // buttonStep16
            // 
            this.buttonStep16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonStep16.Name = "buttonStep16";
            this.buttonStep16.TabIndex = 3;
            this.buttonStep16.Text = "DLL Version";
            this.buttonStep16.Click += new System.EventHandler(this.DllVersion_Click);
            // 
            // buttonStep17
            // 
            this.buttonStep17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonStep17.Name = "buttonStep17";
            this.buttonStep17.TabIndex = 4;
            this.buttonStep17.Text = "Debug Info";
            this.buttonStep17.Click += new System.EventHandler(this.DebugInfo_Click);
            // 
            // panelSide2
            // 
            this.panelSide2.Controls.Add(this.labelSideProgress);
            this.panelSide2.Controls.Add(this.layoutSideDeviceInfo);
            this.panelSide2.Controls.Add(this.picStatusRight);
            this.panelSide2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelSide2.Name = "panelSide2";
            this.panelSide2.Size = new System.Drawing.Size(320, 600);
            this.panelSide2.TabIndex = 5;
            // 
            // labelSideProgress
            // 
            this.labelSideProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSideProgress.Name = "labelSideProgress";
            this.labelSideProgress.TabIndex = 0;
            // 
            // layoutSideDeviceInfo
            // 
            this.layoutSideDeviceInfo.ColumnCount = 1;
            this.layoutSideDeviceInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutSideDeviceInfo.Controls.Add(this.layoutSide12, 0, 0);
            this.layoutSideDeviceInfo.Controls.Add(this.layoutSide13, 0, 1);
            this.layoutSideDeviceInfo.Controls.Add(this.layoutSide14, 0, 2);
            this.layoutSideDeviceInfo.Controls.Add(this.layoutSide15, 0, 3);
            this.layoutSideDeviceInfo.Controls.Add(this.layoutSide16, 0, 4);
            this.layoutSideDeviceInfo.Controls.Add(this.layoutSideChipPlatform, 0, 5);
            this.layoutSideDeviceInfo.Controls.Add(this.layoutSide18, 0, 6);
            this.layoutSideDeviceInfo.Controls.Add(this.layoutSide19, 0, 7);
            this.layoutSideDeviceInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutSideDeviceInfo.Name = "layoutSideDeviceInfo";
            this.layoutSideDeviceInfo.RowCount = 8;
            this.layoutSideDeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.layoutSideDeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.layoutSideDeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.layoutSideDeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.layoutSideDeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.layoutSideDeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.layoutSideDeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.layoutSideDeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.layoutSideDeviceInfo.Size = new System.Drawing.Size(200, 290);
            this.layoutSideDeviceInfo.TabIndex = 1;
            this.layoutSideDeviceInfo.Visible = false;
            // 
            // layoutSide12
            // 
            this.layoutSide12.ColumnCount = 4;
            this.layoutSide12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.layoutSide12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.layoutSide12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.layoutSide12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.layoutSide12.Controls.Add(this.labelSide20, 0, 0);
            this.layoutSide12.Controls.Add(this.labelSideA, 1, 0);
            this.layoutSide12.Controls.Add(this.labelSide21, 2, 0);
            this.layoutSide12.Controls.Add(this.labelSide22, 3, 0);
            this.layoutSide12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutSide12.Name = "layoutSide12";
            this.layoutSide12.RowCount = 1;
            this.layoutSide12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutSide12.TabIndex = 0;
            // 
            // labelSide20
            // 
            this.labelSide20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide20.Name = "labelSide20";
            this.labelSide20.TabIndex = 0;
            // 
            // labelSideA
            // 
            this.labelSideA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSideA.Name = "labelSideA";
            this.labelSideA.TabIndex = 1;
            // 
            // labelSide21
            // 
            this.labelSide21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide21.Name = "labelSide21";
            this.labelSide21.TabIndex = 2;
            // 
            // labelSide22
            // 
            this.labelSide22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide22.Name = "labelSide22";
            this.labelSide22.TabIndex = 3;
            // 
            // layoutSide13
            // 
            this.layoutSide13.ColumnCount = 3;
            this.layoutSide13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide13.Controls.Add(this.labelSide24, 0, 0);
            this.layoutSide13.Controls.Add(this.labelSideNote, 1, 0);
            this.layoutSide13.Controls.Add(this.labelSide25, 2, 0);
            this.layoutSide13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutSide13.Name = "layoutSide13";
            this.layoutSide13.RowCount = 1;
            this.layoutSide13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutSide13.TabIndex = 1;
            // 
            // labelSide24
            // 
            this.labelSide24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide24.Name = "labelSide24";
            this.labelSide24.TabIndex = 0;
            // 
            // labelSideNote
            // 
            this.labelSideNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSideNote.Name = "labelSideNote";
            this.labelSideNote.TabIndex = 1;
            // 
            // labelSide25
            // 
            this.labelSide25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide25.Name = "labelSide25";
            this.labelSide25.TabIndex = 2;
            // 
            // layoutSide14
            // 
            this.layoutSide14.ColumnCount = 4;
            this.layoutSide14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.layoutSide14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.layoutSide14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.layoutSide14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.layoutSide14.Controls.Add(this.labelSide26, 0, 0);
            this.layoutSide14.Controls.Add(this.labelSideC, 1, 0);
            this.layoutSide14.Controls.Add(this.labelSide27, 2, 0);
            this.layoutSide14.Controls.Add(this.labelSide28, 3, 0);
            this.layoutSide14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutSide14.Name = "layoutSide14";
            this.layoutSide14.RowCount = 1;
            this.layoutSide14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutSide14.TabIndex = 2;
            // 
            // labelSide26
            // 
            this.labelSide26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide26.Name = "labelSide26";
            this.labelSide26.TabIndex = 0;
            // 
            // labelSideC
            // 
            this.labelSideC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSideC.Name = "labelSideC";
            this.labelSideC.TabIndex = 1;
            // 
            // labelSide27
            // 
            this.labelSide27.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide27.Name = "labelSide27";
            this.labelSide27.TabIndex = 2;
            // 
            // labelSide28
            // 
            this.labelSide28.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide28.Name = "labelSide28";
            this.labelSide28.TabIndex = 3;
            // 
            // layoutSide15
            // 
            this.layoutSide15.ColumnCount = 3;
            this.layoutSide15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide15.Controls.Add(this.labelSide30, 0, 0);
            this.layoutSide15.Controls.Add(this.labelSideDateCode, 1, 0);
            this.layoutSide15.Controls.Add(this.labelSide31, 2, 0);
            this.layoutSide15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutSide15.Name = "layoutSide15";
            this.layoutSide15.RowCount = 1;
            this.layoutSide15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutSide15.TabIndex = 3;
            // 
            // labelSide30
            // 
            this.labelSide30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide30.Name = "labelSide30";
            this.labelSide30.TabIndex = 0;
            // 
            // labelSideDateCode
            // 
            this.labelSideDateCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSideDateCode.Name = "labelSideDateCode";
            this.labelSideDateCode.TabIndex = 1;
            // 
            // labelSide31
            // 
            this.labelSide31.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide31.Name = "labelSide31";
            this.labelSide31.TabIndex = 2;
            // 
            // layoutSide16
            // 
            this.layoutSide16.ColumnCount = 2;
            this.layoutSide16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutSide16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutSide16.Controls.Add(this.labelSide32, 0, 0);
            this.layoutSide16.Controls.Add(this.labelSide33, 1, 0);
            this.layoutSide16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutSide16.Name = "layoutSide16";
            this.layoutSide16.RowCount = 1;
            this.layoutSide16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutSide16.TabIndex = 4;
            // 
            // labelSide32
            // 
            this.labelSide32.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide32.Name = "labelSide32";
            this.labelSide32.TabIndex = 0;
            // 
            // labelSide33
            // 
            this.labelSide33.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide33.Name = "labelSide33";
            this.labelSide33.TabIndex = 1;
            // 
            // layoutSideChipPlatform
            // 
            this.layoutSideChipPlatform.ColumnCount = 3;
            this.layoutSideChipPlatform.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSideChipPlatform.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSideChipPlatform.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSideChipPlatform.Controls.Add(this.labelSide34, 0, 0);
            this.layoutSideChipPlatform.Controls.Add(this.labelSideChipPlatform, 1, 0);
            this.layoutSideChipPlatform.Controls.Add(this.labelSide35, 2, 0);
            this.layoutSideChipPlatform.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutSideChipPlatform.Name = "layoutSideChipPlatform";
            this.layoutSideChipPlatform.RowCount = 1;
            this.layoutSideChipPlatform.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutSideChipPlatform.TabIndex = 5;
            this.layoutSideChipPlatform.Visible = false;
            // 
            // labelSide34
            // 
            this.labelSide34.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide34.Name = "labelSide34";
            this.labelSide34.TabIndex = 0;
            // 
            // labelSideChipPlatform
            // 
            this.labelSideChipPlatform.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSideChipPlatform.Name = "labelSideChipPlatform";
            this.labelSideChipPlatform.TabIndex = 1;
            // 
            // labelSide35
            // 
            this.labelSide35.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide35.Name = "labelSide35";
            this.labelSide35.TabIndex = 2;
            // 
            // layoutSide18
            // 
            this.layoutSide18.ColumnCount = 3;
            this.layoutSide18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide18.Controls.Add(this.labelSide37, 0, 0);
            this.layoutSide18.Controls.Add(this.labelSideProductCode, 1, 0);
            this.layoutSide18.Controls.Add(this.labelSide38, 2, 0);
            this.layoutSide18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutSide18.Name = "layoutSide18";
            this.layoutSide18.RowCount = 1;
            this.layoutSide18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutSide18.TabIndex = 6;
            // 
            // labelSide37
            // 
            this.labelSide37.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide37.Name = "labelSide37";
            this.labelSide37.TabIndex = 0;
            // 
            // labelSideProductCode
            // 
            this.labelSideProductCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSideProductCode.Name = "labelSideProductCode";
            this.labelSideProductCode.TabIndex = 1;
            // 
            // labelSide38
            // 
            this.labelSide38.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide38.Name = "labelSide38";
            this.labelSide38.TabIndex = 2;
            // 
            // layoutSide19
            // 
            this.layoutSide19.ColumnCount = 3;
            this.layoutSide19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutSide19.Controls.Add(this.labelSide40, 0, 0);
            this.layoutSide19.Controls.Add(this.labelSidePartId, 1, 0);
            this.layoutSide19.Controls.Add(this.labelSide41, 2, 0);
            this.layoutSide19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutSide19.Name = "layoutSide19";
            this.layoutSide19.RowCount = 1;
            this.layoutSide19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutSide19.TabIndex = 7;
            // 
            // labelSide40
            // 
            this.labelSide40.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide40.Name = "labelSide40";
            this.labelSide40.TabIndex = 0;
            // 
            // labelSidePartId
            // 
            this.labelSidePartId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSidePartId.Name = "labelSidePartId";
            this.labelSidePartId.TabIndex = 1;
            // 
            // labelSide41
            // 
            this.labelSide41.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide41.Name = "labelSide41";
            this.labelSide41.TabIndex = 2;
            // 
            // picStatusRight
            // 
            this.picStatusRight.Dock = System.Windows.Forms.DockStyle.Top;
            this.picStatusRight.Image = Properties.Resources.GetBlueIconBitmap();
            this.picStatusRight.Name = "picStatusRight";
            this.picStatusRight.Size = new System.Drawing.Size(200, 50);
            this.picStatusRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picStatusRight.TabIndex = 2;
            // 
            // panelSide
            // 
            this.panelSide.Controls.Add(this.panelSide4);
            this.panelSide.Controls.Add(this.panelTouchModeButtons);
            this.panelSide.Controls.Add(this.layoutTouchMode);
            this.panelSide.Controls.Add(this.labelSide);
            this.panelSide.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSide.Name = "TouchDeviceSettings_ModulePages";
            this.panelSide.TabIndex = 4;
            this.panelSide.Visible = false;
            // 
            // panelSide4
            // 
            this.panelSide4.Controls.Add(this.buttonStep4);
            this.panelSide4.Controls.Add(this.buttonStep5);
            this.panelSide4.Controls.Add(this.labelSide48);
            this.panelSide4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSide4.Name = "panelSide4";
            this.panelSide4.TabIndex = 0;
            // 
            // buttonStep4
            // 
            this.buttonStep4.Location = new System.Drawing.Point(10, 8);
            this.buttonStep4.Name = "buttonStep4";
            this.buttonStep4.Size = new System.Drawing.Size(160, 45);
            this.buttonStep4.TabIndex = 0;
            this.buttonStep4.Visible = false;
            // 
            // buttonStep5
            // 
            this.buttonStep5.Location = new System.Drawing.Point(180, 8);
            this.buttonStep5.Name = "buttonStep5";
            this.buttonStep5.Size = new System.Drawing.Size(160, 45);
            this.buttonStep5.TabIndex = 1;
            this.buttonStep5.Visible = false;
            // 
            // labelSide48
            // 
            this.labelSide48.AutoSize = true;
            this.labelSide48.Location = new System.Drawing.Point(10, 60);
            this.labelSide48.Name = "labelSide48";
            this.labelSide48.TabIndex = 2;
            // 
            // panelTouchModeButtons
            // 
            this.panelTouchModeButtons.Controls.Add(this.buttonStep10);
            this.panelTouchModeButtons.Controls.Add(this.buttonStep11);
            this.panelTouchModeButtons.Controls.Add(this.buttonStep12);
            this.panelTouchModeButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTouchModeButtons.Name = "panelTouchModeButtons";
            this.panelTouchModeButtons.Size = new System.Drawing.Size(200, 60);
            this.panelTouchModeButtons.TabIndex = 1;
            // 
            // buttonStep10
            // 
            this.buttonStep10.Location = new System.Drawing.Point(10, 8);
            this.buttonStep10.Name = "buttonStep10";
            this.buttonStep10.Size = new System.Drawing.Size(160, 45);
            this.buttonStep10.TabIndex = 0;
            this.buttonStep10.Text = "MultiTouch";
            this.buttonStep10.Click += new System.EventHandler(this.buttonStep10_Click);
            // 
            // buttonStep11
            // 
            this.buttonStep11.Location = new System.Drawing.Point(180, 8);
            this.buttonStep11.Name = "buttonStep11";
            this.buttonStep11.Size = new System.Drawing.Size(160, 45);
            this.buttonStep11.TabIndex = 1;
            this.buttonStep11.Text = "PEN+ 2.0";
            this.buttonStep11.Click += new System.EventHandler(this.buttonStep11_Click);
            // 
            // buttonStep12
            // 
            this.buttonStep12.Location = new System.Drawing.Point(350, 8);
            this.buttonStep12.Name = "buttonStep12";
            this.buttonStep12.Size = new System.Drawing.Size(160, 45);
            this.buttonStep12.TabIndex = 2;
            this.buttonStep12.Text = "PEN 2.0";
            this.buttonStep12.Click += new System.EventHandler(this.buttonStep12_Click);
            // 
            // layoutTouchMode
            // 
            this.layoutTouchMode.ColumnCount = 2;
            this.layoutTouchMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutTouchMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutTouchMode.Controls.Add(this.labelSide3, 0, 0);
            this.layoutTouchMode.Controls.Add(this.labelTouchMode, 1, 0);
            this.layoutTouchMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutTouchMode.Name = "layoutTouchMode";
            this.layoutTouchMode.RowCount = 1;
            this.layoutTouchMode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutTouchMode.Size = new System.Drawing.Size(200, 40);
            this.layoutTouchMode.TabIndex = 2;
            // 
            // labelSide3
            // 
            this.labelSide3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide3.Name = "labelSide3";
            this.labelSide3.TabIndex = 0;
            // 
            // labelTouchMode
            // 
            this.labelTouchMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTouchMode.Name = "labelTouchMode";
            this.labelTouchMode.TabIndex = 1;
            // 
            // labelSide
            // 
            this.labelSide.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSide.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 14F);
            this.labelSide.Name = "labelSide";
            this.labelSide.Size = new System.Drawing.Size(200, 40);
            this.labelSide.TabIndex = 3;
            this.labelSide.Text = "Touch Device Settings";
            // 
            // panelPenSettings
            // 
            this.panelPenSettings.Controls.Add(this.layoutDetails);
            this.panelPenSettings.Controls.Add(this.MessageLabel);
            this.panelPenSettings.Controls.Add(this.layoutPenStatus);
            this.panelPenSettings.Controls.Add(this.layoutRun);
            this.panelPenSettings.Controls.Add(this.layoutScan);
            this.panelPenSettings.Controls.Add(this.DetailPanel);
            this.panelPenSettings.Controls.Add(this.StatusPanel);
            this.panelPenSettings.Controls.Add(this.labelSide58);
            this.panelPenSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPenSettings.Name = "PressureSensitivePenSettings_ModulePages";
            this.panelPenSettings.TabIndex = 5;
            this.panelPenSettings.Visible = false;
            // 
            // layoutDetails
            // 
            this.layoutDetails.ColumnCount = 2;
            this.layoutDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutDetails.Controls.Add(this.labelSide62, 0, 0);
            this.layoutDetails.Controls.Add(this.DebugButton, 1, 0);
            this.layoutDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutDetails.Name = "layoutDetails";
            this.layoutDetails.RowCount = 1;
            this.layoutDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutDetails.TabIndex = 0;
            // 
            // labelSide62
            // 
            this.labelSide62.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide62.Name = "labelSide62";
            this.labelSide62.TabIndex = 0;
            // 
            // DebugButton
            // 
            this.DebugButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DebugButton.Name = "DebugButton";
            this.DebugButton.TabIndex = 1;
            this.DebugButton.Visible = false;
            this.DebugButton.Click += new System.EventHandler(this.DebugButton_Click);
            // 
            // MessageLabel
            // 
            this.MessageLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(200, 40);
            this.MessageLabel.TabIndex = 1;
            // 
            // layoutPenStatus
            // 
            this.layoutPenStatus.ColumnCount = 3;
            this.layoutPenStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutPenStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutPenStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3333F));
            this.layoutPenStatus.Controls.Add(this.labelSide67, 0, 0);
            this.layoutPenStatus.Controls.Add(this.PenStatusLabel, 1, 0);
            this.layoutPenStatus.Controls.Add(this.labelSide70, 2, 0);
            this.layoutPenStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutPenStatus.Name = "layoutPenStatus";
            this.layoutPenStatus.RowCount = 1;
            this.layoutPenStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPenStatus.Size = new System.Drawing.Size(200, 40);
            this.layoutPenStatus.TabIndex = 2;
            // 
            // labelSide67
            // 
            this.labelSide67.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide67.Name = "labelSide67";
            this.labelSide67.TabIndex = 0;
            // 
            // PenStatusLabel
            // 
            this.PenStatusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PenStatusLabel.Name = "PenStatusLabel";
            this.PenStatusLabel.TabIndex = 1;
            // 
            // labelSide70
            // 
            this.labelSide70.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide70.Name = "labelSide70";
            this.labelSide70.TabIndex = 2;
            // 
            // layoutRun
            // 
            this.layoutRun.ColumnCount = 2;
            this.layoutRun.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutRun.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutRun.Controls.Add(this.RunButton, 0, 0);
            this.layoutRun.Controls.Add(this.RunStatusLabel, 1, 0);
            this.layoutRun.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutRun.Name = "layoutRun";
            this.layoutRun.RowCount = 1;
            this.layoutRun.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutRun.Size = new System.Drawing.Size(200, 50);
            this.layoutRun.TabIndex = 3;
            // 
            // RunButton
            // 
            this.RunButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RunButton.Name = "RunButton";
            this.RunButton.TabIndex = 0;
            this.RunButton.Text = "Run";
            this.RunButton.Click += new System.EventHandler(this.RunButton_Click);
            // 
            // RunStatusLabel
            // 
            this.RunStatusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RunStatusLabel.Name = "RunStatusLabel";
            this.RunStatusLabel.TabIndex = 1;
            // 
            // layoutScan
            // 
            this.layoutScan.ColumnCount = 2;
            this.layoutScan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutScan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutScan.Controls.Add(this.ScanButton, 0, 0);
            this.layoutScan.Controls.Add(this.ScanPanel, 1, 0);
            this.layoutScan.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutScan.Name = "layoutScan";
            this.layoutScan.RowCount = 1;
            this.layoutScan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutScan.Size = new System.Drawing.Size(200, 50);
            this.layoutScan.TabIndex = 4;
            // 
            // ScanButton
            // 
            this.ScanButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ScanButton.Name = "ScanButton";
            this.ScanButton.TabIndex = 0;
            this.ScanButton.Text = "Probe";
            this.ScanButton.Click += new System.EventHandler(this.ProbePen_Click);
            // 
            // ScanPanel
            // 
            this.ScanPanel.ColumnCount = 2;
            this.ScanPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ScanPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ScanPanel.Controls.Add(this.labelSide60, 0, 0);
            this.ScanPanel.Controls.Add(this.labelSide61, 1, 0);
            this.ScanPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ScanPanel.Name = "ScanPanel";
            this.ScanPanel.RowCount = 1;
            this.ScanPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ScanPanel.TabIndex = 1;
            this.ScanPanel.Visible = false;
            // 
            // labelSide60
            // 
            this.labelSide60.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide60.Name = "labelSide60";
            this.labelSide60.TabIndex = 0;
            // 
            // labelSide61
            // 
            this.labelSide61.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide61.Name = "labelSide61";
            this.labelSide61.TabIndex = 1;
            // 
            // DetailPanel
            // 
            this.DetailPanel.ColumnCount = 4;
            this.DetailPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.DetailPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.DetailPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.DetailPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.DetailPanel.Controls.Add(this.labelSide59, 0, 0);
            this.DetailPanel.Controls.Add(this.SignalValueLabel, 1, 0);
            this.DetailPanel.Controls.Add(this.ThresholdStatusLabel, 2, 0);
            this.DetailPanel.Controls.Add(this.DortetoThreshold_Tooltip, 3, 0);
            this.DetailPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.DetailPanel.Name = "DetailPanel";
            this.DetailPanel.RowCount = 1;
            this.DetailPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DetailPanel.Size = new System.Drawing.Size(200, 40);
            this.DetailPanel.TabIndex = 5;
            // 
            // labelSide59
            // 
            this.labelSide59.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSide59.Name = "labelSide59";
            this.labelSide59.TabIndex = 0;
            // 
            // SignalValueLabel
            // 
            this.SignalValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SignalValueLabel.Name = "SignalValueLabel";
            this.SignalValueLabel.TabIndex = 1;
            // 
            // ThresholdStatusLabel
            // 
            this.ThresholdStatusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ThresholdStatusLabel.Name = "ThresholdStatusLabel";
            this.ThresholdStatusLabel.TabIndex = 2;
            // 
            // DortetoThreshold_Tooltip
            // 
            this.DortetoThreshold_Tooltip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DortetoThreshold_Tooltip.Name = "DortetoThreshold_Tooltip";
            this.DortetoThreshold_Tooltip.TabIndex = 3;
            this.DortetoThreshold_Tooltip.DoubleClick += new System.EventHandler(this.DortetoThreshold_Tooltip_DoubleClick);
            // 
            // StatusPanel
            // 
            this.StatusPanel.ColumnCount = 2;
            this.StatusPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.StatusPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.StatusPanel.Controls.Add(this.StatusImage, 0, 0);
            this.StatusPanel.Controls.Add(this.ResultLabel, 1, 0);
            this.StatusPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.StatusPanel.Name = "StatusPanel";
            this.StatusPanel.RowCount = 1;
            this.StatusPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.StatusPanel.Size = new System.Drawing.Size(200, 50);
            this.StatusPanel.TabIndex = 6;
            // 
            // StatusImage
            // 
            this.StatusImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StatusImage.Name = "StatusImage";
            this.StatusImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.StatusImage.TabIndex = 0;
            // 
            // ResultLabel
            // 
            this.ResultLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResultLabel.Name = "ResultLabel";
            this.ResultLabel.TabIndex = 1;
            // 
            // labelSide58
            // 
            this.labelSide58.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSide58.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 14F);
            this.labelSide58.Name = "labelSide58";
            this.labelSide58.Size = new System.Drawing.Size(200, 40);
            this.labelSide58.TabIndex = 7;
            this.labelSide58.Text = "Pen Settings";
            // 
            // foldPanel
            // 
            this.foldPanel.BackColor = System.Drawing.Color.FromArgb(240, 244, 250);
            this.foldPanel.Controls.Add(this.dockPanel);
            this.foldPanel.Controls.Add(this.panelFooter);
            this.foldPanel.Controls.Add(this.layoutSide);
            this.foldPanel.Controls.Add(this.buttonStep9);
            this.foldPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.foldPanel.MinimumSize = new System.Drawing.Size(40, 0);
            this.foldPanel.Name = "foldPanel";
            this.foldPanel.Size = new System.Drawing.Size(220, 760);
            this.foldPanel.TabIndex = 1;
            this.foldPanel.FoldStateChanged += new System.EventHandler(this.ShowCollapsedIcon);
            this.foldPanel.FoldStateChanged += new System.EventHandler(this.ShowExpandedLayout);
            // 
            // dockPanel
            // 
            this.dockPanel.BackgroundImage = Properties.Resources.GetDockPanelBackgroundBitmap();
            this.dockPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.Size = new System.Drawing.Size(220, 30);
            this.dockPanel.TabIndex = 0;
            this.dockPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ToggleFold);
            // 
            // panelFooter
            // 
            this.panelFooter.BackColor = System.Drawing.Color.FromArgb(46, 104, 239);
            this.panelFooter.Location = new System.Drawing.Point(2, 40);
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Size = new System.Drawing.Size(5, 55);
            this.panelFooter.TabIndex = 1;
            // 
            // layoutSide
            // 
            this.layoutSide.ColumnCount = 1;
            this.layoutSide.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutSide.Controls.Add(this.TargetModuleSelectButton_DeviceInfo, 0, 0);
            this.layoutSide.Controls.Add(this.TargetModuleSelectButton_SignalTest, 0, 1);
            this.layoutSide.Controls.Add(this.TargetModuleSelectButton_FirmwareUpgrade, 0, 2);
            this.layoutSide.Controls.Add(this.TargetModuleSelectButton_TouchDeviceSettings, 0, 3);
            this.layoutSide.Controls.Add(this.TargetModuleSelectButton_PressureSensitivePenSettings, 0, 4);
            this.layoutSide.Location = new System.Drawing.Point(10, 40);
            this.layoutSide.Name = "layoutSide";
            this.layoutSide.RowCount = 5;
            this.layoutSide.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.layoutSide.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.layoutSide.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.layoutSide.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.layoutSide.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.layoutSide.Size = new System.Drawing.Size(200, 275);
            this.layoutSide.TabIndex = 2;
            // 
            // TargetModuleSelectButton_DeviceInfo
            // 
            this.TargetModuleSelectButton_DeviceInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TargetModuleSelectButton_DeviceInfo.Name = "TargetModuleSelectButton_DeviceInfo";
            this.TargetModuleSelectButton_DeviceInfo.TabIndex = 0;
            this.TargetModuleSelectButton_DeviceInfo.Text = "Device Info";
            this.TargetModuleSelectButton_DeviceInfo.Click += new System.EventHandler(this.TargetModuleSelectButton_Click);
            // 
            // TargetModuleSelectButton_SignalTest
            // 
            this.TargetModuleSelectButton_SignalTest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TargetModuleSelectButton_SignalTest.Name = "TargetModuleSelectButton_SignalTest";
            this.TargetModuleSelectButton_SignalTest.TabIndex = 1;
            this.TargetModuleSelectButton_SignalTest.Text = "Signal Test";
            this.TargetModuleSelectButton_SignalTest.Click += new System.EventHandler(this.TargetModuleSelectButton_Click);
            // 
            // TargetModuleSelectButton_FirmwareUpgrade
            // 
            this.TargetModuleSelectButton_FirmwareUpgrade.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TargetModuleSelectButton_FirmwareUpgrade.Name = "TargetModuleSelectButton_FirmwareUpgrade";
            this.TargetModuleSelectButton_FirmwareUpgrade.TabIndex = 2;
            this.TargetModuleSelectButton_FirmwareUpgrade.Text = "Firmware Upgrade";
            this.TargetModuleSelectButton_FirmwareUpgrade.Click += new System.EventHandler(this.TargetModuleSelectButton_Click);
            // 
            // TargetModuleSelectButton_TouchDeviceSettings
            // 
            this.TargetModuleSelectButton_TouchDeviceSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TargetModuleSelectButton_TouchDeviceSettings.Name = "TargetModuleSelectButton_TouchDeviceSettings";
            this.TargetModuleSelectButton_TouchDeviceSettings.TabIndex = 3;
            this.TargetModuleSelectButton_TouchDeviceSettings.Text = "Touch Device Settings";
            this.TargetModuleSelectButton_TouchDeviceSettings.Click += new System.EventHandler(this.TargetModuleSelectButton_Click);
            // 
            // TargetModuleSelectButton_PressureSensitivePenSettings
            // 
            this.TargetModuleSelectButton_PressureSensitivePenSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TargetModuleSelectButton_PressureSensitivePenSettings.Name = "TargetModuleSelectButton_PressureSensitivePenSettings";
            this.TargetModuleSelectButton_PressureSensitivePenSettings.TabIndex = 4;
            this.TargetModuleSelectButton_PressureSensitivePenSettings.Text = "Pen Settings";
            this.TargetModuleSelectButton_PressureSensitivePenSettings.Click += new System.EventHandler(this.TargetModuleSelectButton_Click);
            // 
            // buttonStep9
            // 
            this.buttonStep9.Location = new System.Drawing.Point(10, 330);
            this.buttonStep9.Name = "buttonStep9";
            this.buttonStep9.Size = new System.Drawing.Size(200, 45);
            this.buttonStep9.TabIndex = 3;
            this.buttonStep9.Text = "Refresh";
            this.buttonStep9.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // panel_TitleBar
            // 
            this.panel_TitleBar.Color1 = System.Drawing.Color.FromArgb(38, 58, 202);
            this.panel_TitleBar.Color2 = System.Drawing.Color.FromArgb(88, 154, 254);
            this.panel_TitleBar.Controls.Add(this.picBox_AppIcon);
            this.panel_TitleBar.Controls.Add(this.label_TitleBar_Title);
            this.panel_TitleBar.Controls.Add(this.label_TitleBar_AppVersion);
            this.panel_TitleBar.Controls.Add(this.layoutTitleBar);
            this.panel_TitleBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_TitleBar.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panel_TitleBar.Name = "panel_TitleBar";
            this.panel_TitleBar.Size = new System.Drawing.Size(1280, 40);
            this.panel_TitleBar.TabIndex = 2;
            this.panel_TitleBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnTitleBarMouseDown);
            this.panel_TitleBar.DoubleClick += new System.EventHandler(this.ToggleWindowState);
            // 
            // picBox_AppIcon
            // 
            this.picBox_AppIcon.BackColor = System.Drawing.Color.Transparent;
            this.picBox_AppIcon.ContextMenuStrip = this.menu_App;
            this.picBox_AppIcon.Image = Properties.Resources.GetGarrerelLogoBitmap();
            this.picBox_AppIcon.Location = new System.Drawing.Point(4, 2);
            this.picBox_AppIcon.Name = "picBox_AppIcon";
            this.picBox_AppIcon.Size = new System.Drawing.Size(36, 36);
            this.picBox_AppIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBox_AppIcon.TabIndex = 0;
            // 
            // label_TitleBar_Title
            // 
            this.label_TitleBar_Title.AutoSize = true;
            this.label_TitleBar_Title.BackColor = System.Drawing.Color.Transparent;
            this.label_TitleBar_Title.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 14F);
            this.label_TitleBar_Title.ForeColor = System.Drawing.Color.White;
            this.label_TitleBar_Title.Location = new System.Drawing.Point(45, 8);
            this.label_TitleBar_Title.Name = "label_TitleBar_Title";
            this.label_TitleBar_Title.TabIndex = 1;
            this.label_TitleBar_Title.Text = "BravoZo";
            this.label_TitleBar_Title.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleTitleClick);
            this.label_TitleBar_Title.TextChanged += new System.EventHandler(this.SyncTitleText);
            // 
            // label_TitleBar_AppVersion
            // 
            this.label_TitleBar_AppVersion.AutoSize = true;
            this.label_TitleBar_AppVersion.BackColor = System.Drawing.Color.Transparent;
            this.label_TitleBar_AppVersion.ForeColor = System.Drawing.Color.White;
            this.label_TitleBar_AppVersion.Location = new System.Drawing.Point(160, 8);
            this.label_TitleBar_AppVersion.Name = "label_TitleBar_AppVersion";
            this.label_TitleBar_AppVersion.TabIndex = 2;
            this.label_TitleBar_AppVersion.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleVersionClick);
            // 
            // layoutTitleBar
            // 
            this.layoutTitleBar.BackColor = System.Drawing.Color.Transparent;
            this.layoutTitleBar.ColumnCount = 5;
            this.layoutTitleBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.layoutTitleBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.layoutTitleBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.layoutTitleBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.layoutTitleBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.layoutTitleBar.Controls.Add(this.picBox_TitleBar_ExceptionWarning, 0, 0);
            this.layoutTitleBar.Controls.Add(this.btnMenu, 1, 0);
            this.layoutTitleBar.Controls.Add(this.btn_TitleBar_FormMinimize, 2, 0);
            this.layoutTitleBar.Controls.Add(this.btn_TitleBar_FormMaximize, 3, 0);
            this.layoutTitleBar.Controls.Add(this.btn_TitleBar_CloseForm, 4, 0);
            this.layoutTitleBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.layoutTitleBar.Name = "layoutTitleBar";
            this.layoutTitleBar.RowCount = 1;
            this.layoutTitleBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutTitleBar.Size = new System.Drawing.Size(200, 40);
            this.layoutTitleBar.TabIndex = 3;
            // 
            // picBox_TitleBar_ExceptionWarning
            // 
            this.picBox_TitleBar_ExceptionWarning.BackColor = System.Drawing.Color.Transparent;
            this.picBox_TitleBar_ExceptionWarning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picBox_TitleBar_ExceptionWarning.Image = Properties.Resources.GetRejectButtonBitmap();
            this.picBox_TitleBar_ExceptionWarning.Name = "picBox_TitleBar_ExceptionWarning";
            this.picBox_TitleBar_ExceptionWarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBox_TitleBar_ExceptionWarning.TabIndex = 0;
            this.picBox_TitleBar_ExceptionWarning.Visible = false;
            // 
            // btnMenu
            // 
            this.btnMenu.BackColor = System.Drawing.Color.Transparent;
            this.btnMenu.ButtonImage = Properties.Resources.GetSettingBitmap();
            this.btnMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnMenu.ImageLocation = new System.Drawing.Point(12, 12);
            this.btnMenu.ImageSize = new System.Drawing.Size(15, 15);
            this.btnMenu.Margin = new System.Windows.Forms.Padding(0);
            this.btnMenu.MouseDownColor = System.Drawing.Color.DarkBlue;
            this.btnMenu.MouseEnterColor = System.Drawing.Color.RoyalBlue;
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.NormalColor = System.Drawing.Color.Transparent;
            this.btnMenu.TabIndex = 1;
            this.btnMenu.Click += new System.EventHandler(this.OnMenuButtonClick);
            // 
            // btn_TitleBar_FormMinimize
            // 
            this.btn_TitleBar_FormMinimize.BackColor = System.Drawing.Color.Transparent;
            this.btn_TitleBar_FormMinimize.ButtonImage = Properties.Resources.GetMinimizeButtonBitmap();
            this.btn_TitleBar_FormMinimize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_TitleBar_FormMinimize.ImageLocation = new System.Drawing.Point(12, 12);
            this.btn_TitleBar_FormMinimize.ImageSize = new System.Drawing.Size(15, 15);
            this.btn_TitleBar_FormMinimize.Margin = new System.Windows.Forms.Padding(0);
            this.btn_TitleBar_FormMinimize.MouseDownColor = System.Drawing.Color.DarkBlue;
            this.btn_TitleBar_FormMinimize.MouseEnterColor = System.Drawing.Color.RoyalBlue;
            this.btn_TitleBar_FormMinimize.Name = "btn_TitleBar_FormMinimize";
            this.btn_TitleBar_FormMinimize.NormalColor = System.Drawing.Color.Transparent;
            this.btn_TitleBar_FormMinimize.TabIndex = 2;
            this.btn_TitleBar_FormMinimize.Click += new System.EventHandler(this.MinimizeWindow);
            // 
            // btn_TitleBar_FormMaximize
            // 
            this.btn_TitleBar_FormMaximize.BackColor = System.Drawing.Color.Transparent;
            this.btn_TitleBar_FormMaximize.ButtonImage = Properties.Resources.GetMaximizeButtonBitmap();
            this.btn_TitleBar_FormMaximize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_TitleBar_FormMaximize.ImageLocation = new System.Drawing.Point(12, 12);
            this.btn_TitleBar_FormMaximize.ImageSize = new System.Drawing.Size(15, 15);
            this.btn_TitleBar_FormMaximize.Margin = new System.Windows.Forms.Padding(0);
            this.btn_TitleBar_FormMaximize.MouseDownColor = System.Drawing.Color.DarkBlue;
            this.btn_TitleBar_FormMaximize.MouseEnterColor = System.Drawing.Color.RoyalBlue;
            this.btn_TitleBar_FormMaximize.Name = "btn_TitleBar_FormMaximize";
            this.btn_TitleBar_FormMaximize.NormalColor = System.Drawing.Color.Transparent;
            this.btn_TitleBar_FormMaximize.TabIndex = 3;
            this.btn_TitleBar_FormMaximize.Click += new System.EventHandler(this.ToggleMaximizeWindow);
            // 
            // btn_TitleBar_CloseForm
            // 
            this.btn_TitleBar_CloseForm.BackColor = System.Drawing.Color.Transparent;
            this.btn_TitleBar_CloseForm.ButtonImage = Properties.Resources.GetAcceptButtonBitmap();
            this.btn_TitleBar_CloseForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_TitleBar_CloseForm.ImageLocation = new System.Drawing.Point(12, 12);
            this.btn_TitleBar_CloseForm.ImageSize = new System.Drawing.Size(15, 15);
            this.btn_TitleBar_CloseForm.Margin = new System.Windows.Forms.Padding(0);
            this.btn_TitleBar_CloseForm.MouseDownColor = System.Drawing.Color.DarkBlue;
            this.btn_TitleBar_CloseForm.MouseDownColor = System.Drawing.Color.DarkRed;
            this.btn_TitleBar_CloseForm.MouseEnterColor = System.Drawing.Color.RoyalBlue;
            this.btn_TitleBar_CloseForm.MouseEnterColor = System.Drawing.Color.Red;
            this.btn_TitleBar_CloseForm.Name = "btn_TitleBar_CloseForm";
            this.btn_TitleBar_CloseForm.NormalColor = System.Drawing.Color.Transparent;
            this.btn_TitleBar_CloseForm.TabIndex = 4;
            this.btn_TitleBar_CloseForm.Click += new System.EventHandler(this.CloseWindow);
            // 
            // menu_App
            // 
            this.menu_App.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.appMenu_Item_Quit,
            this.appMenu_Item_Restart,
            this.appMenu_Item_OpenAppDirectory});
            this.menu_App.Name = "menu_App";
            // 
            // timer_HitReg_FormTitle
            // 
            this.timer_HitReg_FormTitle.Interval = 1000;
            this.timer_HitReg_FormTitle.Tick += new System.EventHandler(this.ResetTitleClicks);
            // 
            // timer_HitReg_AppVersion
            // 
            this.timer_HitReg_AppVersion.Interval = 1000;
            this.timer_HitReg_AppVersion.Tick += new System.EventHandler(this.ResetVersionClicks);
            // 
            // bannerTimer
            // 
            this.bannerTimer.Interval = 3000;
            this.bannerTimer.Tick += new System.EventHandler(this.HideStatusBanner);
            // 
            // menuChart
            // 
            this.menuChart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemZoomIn,
            this.menuItemChinese,
            this.menuItemEnglish,
            this.menuItemOptions,
            this.menuItemAbout,
            this.menuItemHelp});
            this.menuChart.Name = "menuChart";
            this.menuChart.Opening += new System.ComponentModel.CancelEventHandler(this.UpdateLanguageChecks);
            // 
            // signalTimer
            // 
            this.signalTimer.Interval = 300;
            this.signalTimer.Tick += new System.EventHandler(this.signalTimer_Tick);
            // 
            // toolTipMain
            // 
            this.toolTipMain.Popup += new System.Windows.Forms.PopupEventHandler(this.HandleChartPopup);
            // 
            // blinkTimer
            // 
            this.blinkTimer.Interval = 500;
            this.blinkTimer.Tick += new System.EventHandler(this.BlinkExceptionWarning);
            // 
            // toolTipWarning
            // 
            // 
            // timerMonitor
            // 
            this.timerMonitor.Enabled = true;
            this.timerMonitor.Interval = 1000;
            this.timerMonitor.Tick += new System.EventHandler(this.timerMonitor_Tick);
            // 
            // timerTitleBar
            // 
            this.timerTitleBar.Enabled = true;
            this.timerTitleBar.Interval = 1000;
            this.timerTitleBar.Tick += new System.EventHandler(this.OnTitleBarTimerTick);
            // 
            // timerVersion
            // 
            this.timerVersion.Enabled = true;
            this.timerVersion.Interval = 1000;
            this.timerVersion.Tick += new System.EventHandler(this.OnVersionTimerTick);
            // 
            // appMenu_Item_Quit
            // 
            this.appMenu_Item_Quit.Name = "appMenu_Item_Quit";
            this.appMenu_Item_Quit.Text = "Quit";
            this.appMenu_Item_Quit.Click += new System.EventHandler(this.ExitApplication);
            // 
            // appMenu_Item_Restart
            // 
            this.appMenu_Item_Restart.Name = "appMenu_Item_Restart";
            this.appMenu_Item_Restart.Text = "Restart";
            this.appMenu_Item_Restart.Click += new System.EventHandler(this.RestartApplication);
            // 
            // appMenu_Item_OpenAppDirectory
            // 
            this.appMenu_Item_OpenAppDirectory.Name = "appMenu_Item_OpenAppDirectory";
            this.appMenu_Item_OpenAppDirectory.Text = "Open App Directory";
            this.appMenu_Item_OpenAppDirectory.Click += new System.EventHandler(this.OpenCurrentDirectory);
            // 
            // menuItemZoomIn
            // 
            this.menuItemZoomIn.Name = "menuItemZoomIn";
            this.menuItemZoomIn.Text = "Zoom In";
            // 
            // menuItemChinese
            // 
            this.menuItemChinese.Name = "menuItemChinese";
            this.menuItemChinese.Text = "Chinese";
            this.menuItemChinese.Click += new System.EventHandler(this.menuItemChinese_Click);
            // 
            // menuItemEnglish
            // 
            this.menuItemEnglish.Name = "menuItemEnglish";
            this.menuItemEnglish.Text = "English";
            this.menuItemEnglish.Click += new System.EventHandler(this.menuItemEnglish_Click);
            // 
            // menuItemOptions
            // 
            this.menuItemOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemEnableNgSound,
            this.menuItemLogWatch,
            this.menuItemReportFolder,
            this.menuItemExportLog});
            this.menuItemOptions.Name = "menuItemOptions";
            this.menuItemOptions.Text = "Options";
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Name = "menuItemAbout";
            this.menuItemAbout.Text = "About";
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.Name = "menuItemHelp";
            this.menuItemHelp.Text = "Help";
            // 
            // menuItemEnableNgSound
            // 
            this.menuItemEnableNgSound.Name = "menuItemEnableNgSound";
            this.menuItemEnableNgSound.Text = "NG Sound";
            this.menuItemEnableNgSound.Click += new System.EventHandler(this.ToggleNGSound);
            // 
            // menuItemLogWatch
            // 
            this.menuItemLogWatch.Name = "menuItemLogWatch";
            this.menuItemLogWatch.Text = "Log";
            this.menuItemLogWatch.Click += new System.EventHandler(this.OpenLogWatchForm);
            // 
            // menuItemReportFolder
            // 
            this.menuItemReportFolder.Name = "menuItemReportFolder";
            this.menuItemReportFolder.Text = "Report Folder";
            this.menuItemReportFolder.Click += new System.EventHandler(this.OpenReportFolder);
            // 
            // menuItemExportLog
            // 
            this.menuItemExportLog.Name = "menuItemExportLog";
            this.menuItemExportLog.Text = "Export Log";
            this.menuItemExportLog.Click += new System.EventHandler(this.ExportLogFile);
            // 
            // Form_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.foldPanel);
            this.Controls.Add(this.panel_TitleBar);
            this.Name = "Form_Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnBeforeFormClosing);
            this.Resize += new System.EventHandler(this.Form_Main_Resize);
            this.ResizeEnd += new System.EventHandler(this.Form_Main_ResizeEnd);
            this.menuChart.ResumeLayout(false);
            this.menu_App.ResumeLayout(false);
            this.layoutTitleBar.ResumeLayout(false);
            this.panel_TitleBar.ResumeLayout(false);
            this.panel_TitleBar.PerformLayout();
            this.layoutSide.ResumeLayout(false);
            this.foldPanel.ResumeLayout(false);
            this.StatusPanel.ResumeLayout(false);
            this.DetailPanel.ResumeLayout(false);
            this.ScanPanel.ResumeLayout(false);
            this.layoutScan.ResumeLayout(false);
            this.layoutRun.ResumeLayout(false);
            this.layoutPenStatus.ResumeLayout(false);
            this.layoutDetails.ResumeLayout(false);
            this.panelPenSettings.ResumeLayout(false);
            this.layoutTouchMode.ResumeLayout(false);
            this.panelTouchModeButtons.ResumeLayout(false);
            this.panelSide4.ResumeLayout(false);
            this.panelSide4.PerformLayout();
            this.panelSide.ResumeLayout(false);
            this.layoutSide19.ResumeLayout(false);
            this.layoutSide18.ResumeLayout(false);
            this.layoutSideChipPlatform.ResumeLayout(false);
            this.layoutSide16.ResumeLayout(false);
            this.layoutSide15.ResumeLayout(false);
            this.layoutSide14.ResumeLayout(false);
            this.layoutSide13.ResumeLayout(false);
            this.layoutSide12.ResumeLayout(false);
            this.layoutSideDeviceInfo.ResumeLayout(false);
            this.panelSide2.ResumeLayout(false);
            this.layoutTop.ResumeLayout(false);
            this.layoutFirmwareInfo.ResumeLayout(false);
            this.koInfoPanel.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.layoutSide23.ResumeLayout(false);
            this.layoutSide24.ResumeLayout(false);
            this.layoutSide25.ResumeLayout(false);
            this.layoutWaiting.ResumeLayout(false);
            this.panelMiddle.ResumeLayout(false);
            this.actionLayout.ResumeLayout(false);
            this.layoutBottom.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.busyLayout.ResumeLayout(false);
            this.layoutLog.ResumeLayout(false);
            this.panelSummary.ResumeLayout(false);
            this.layoutSummary.ResumeLayout(false);
            this.layoutGraphs.ResumeLayout(false);
            this.chartLayoutPanel.ResumeLayout(false);
            this.panelDetails.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.panelLogo.ResumeLayout(false);
            this.panelLogo.PerformLayout();
            this.layoutSide10.ResumeLayout(false);
            this.layoutSide9.ResumeLayout(false);
            this.chipInfoLayout.ResumeLayout(false);
            this.layoutSide7.ResumeLayout(false);
            this.layoutSide6.ResumeLayout(false);
            this.layoutSide5.ResumeLayout(false);
            this.layoutSide4.ResumeLayout(false);
            this.layoutSide3.ResumeLayout(false);
            this.layoutDeviceInfo.ResumeLayout(false);
            this.panelStatus.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.panelRight.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picStatusLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFolded)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptyIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureMiddle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatusRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_AppIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_TitleBar_ExceptionWarning)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
