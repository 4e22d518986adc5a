/*
 * Presents a borderless debug dialog that edits three runtime parameters held by its owning main
 * window: the data UI timer interval, the tester's broken-tub threshold and the pen pressure
 * signal lower bound. On Load it takes the owner as Form_Main and fills the three number-only
 * boxes from that window's live values. Save checks all three, writes each to both the main window
 * and Properties.Settings, persists the settings and closes. Reset writes fixed defaults the same
 * way but leaves the dialog open. The main-window reference is set only in Load, so the button
 * handlers rely on Load having run first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RenleRel;
using Serilog;

using DALRETIX_Utils;

namespace BravoZo
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Unicode)]
    public class Form_Debug : Form_BorderlessWithDropShadow
    {
        /// <summary>
        /// 重绘窗口非客户区的消息。
        /// </summary>
        private const int WM_NCPAINT = 0x0085;

        /// <summary>
        /// 数据UI界面刷新间隔默认值。
        /// </summary>
        private const int DefaultTubeTestDataUIUpdateInterval = 300;

        /// <summary>
        /// 断卷子数量阈值默认值。
        /// </summary>
        private const int DefaultBrokenTubThreshold = 40;

        /// <summary>
        /// 对载入窗口的主窗口的引用。
        /// </summary>
        Form_Main form_Main;

        private System.ComponentModel.IContainer components = null;
        private GARREREL_LinearGradientPanel panel_Main;
        private GARREREL_ProgressButton button_Ns;
        private GARREREL_ProgressButton button_Ps;
        private System.Windows.Forms.PictureBox pictureBox_Icon;
        private System.Windows.Forms.Label label_exp;
        private GARREREL_FlatStyleButton button_Close;
        private GARREREL_AutoTextBox textBox_UIUpdateInterval;
        private System.Windows.Forms.Label label_UIUpdateInterval;
        private GARREREL_AutoTextBox textBox_BrokenTubThreshold;
        private System.Windows.Forms.Label label_BrokenTubThreshold;
        private GARREREL_AutoTextBox textBox_PenSignalLowerBound;
        private System.Windows.Forms.Label label_PenSignalLowerBound;

        /// <summary>
        /// 构造主窗口的新实例（调试模式）。
        /// </summary>
        public Form_Debug()
        {
            // Only builds the controls and wires the handlers; form_Main stays null until Load
            // runs.
            InitializeComponent();
        }


        #region 启动加载事件处理程序

        /// <summary>
        /// The form must be shown with a Form_Main as its Owner, because `as` yields null for any
        /// other owner and the reads below would then fail.
        /// </summary>
        private void Form_Debug_Load( object sender, EventArgs e )
        {
            // 强制转换的目的是为了后续需要引用主窗口中的一些成员。这样就可以不需要再去把主窗口中的成员全部改为共享/静态了。
            form_Main = Owner as Form_Main;
            
            // Repaint the non-client area of the window
            Win32APIs.SendMessage( Handle, WM_NCPAINT, 0, 0 );


            // Boxes are seeded from the main window's live state, not from Properties.Settings, so
            // they show the values in effect right now.
            string str_TubeTestDataUIUpdateInterval = form_Main.signalTimer.Interval.ToString();
            textBox_UIUpdateInterval.SetText( str_TubeTestDataUIUpdateInterval, true );
            string str_BrokenTubThreshold = form_Main.GetTester().GetBrokenTubThreshold().ToString();
            textBox_BrokenTubThreshold.SetText( str_BrokenTubThreshold, true );
            string str_PressureSensitivePenSignalLowerBound = form_Main.PressureSensitivePenSignalLowerBound.ToString();
            textBox_PenSignalLowerBound.SetText( str_PressureSensitivePenSignalLowerBound, true );
        }
        #endregion


        #region 关闭按钮事件处理程序

        private void button_Close_Click( object sender, EventArgs e )
        {
            // Closing here applies nothing; edits typed into the boxes are dropped.
            Close();
        }

        #endregion


        #region 保存修改按钮事件处理程序

        private void button_Ps_Click( object sender, EventArgs e )
        {
            // An empty box, a number past Int32 range or a refresh interval of zero keeps the
            // dialog open with nothing applied or saved.
            if (!int.TryParse( textBox_UIUpdateInterval.Text, out int uiUpdateInterval ) || uiUpdateInterval <= 0
                || !int.TryParse( textBox_BrokenTubThreshold.Text, out _ ) || !int.TryParse( textBox_PenSignalLowerBound.Text, out _ ))
            {
                // Returning without a message gives no feedback; the user has to correct the boxes
                // and press Save again.
                return;
            }

            // 保存，仅在本次运行期间保留更改
            // Save to runtime memory only for the current runtime
            form_Main.signalTimer.Interval = int.Parse( textBox_UIUpdateInterval.Text ); // Tube test data UI update interval
            // Each value goes to the running main window and to the settings.
            Properties.Settings.Default.TubeTestDataUIUpdateInterval = int.Parse( textBox_UIUpdateInterval.Text );// Store in the configuration file

            // 破卷子数量阈值
            // Breakage Quantity threshold
            form_Main.GetTester().SetBrokenTubThreshold( int.Parse( textBox_BrokenTubThreshold.Text ) );
            // Assigning a Settings property changes only the in-memory copy; it is written to disk
            // by the Save() call further down.
            Properties.Settings.Default.BrokenTubThreshold = int.Parse( textBox_BrokenTubThreshold.Text );

            // 笔压传感信号下限阈值
            // Pen pressure sensing signal lower limit threshold
            int penSignalLowerBound = int.Parse( textBox_PenSignalLowerBound.Text );
            // Parsed once and reused for both targets, so the live value and the stored value
            // always match.
            form_Main.PressureSensitivePenSignalLowerBound = penSignalLowerBound;
            Properties.Settings.Default.PressureSensitivePenSignalValueLowerBound = penSignalLowerBound;

            // 保存设置
            // Save settings
            Properties.Settings.Default.Save();

            // 提示消息
            // hint message
            MessageBox.Show( MyResources. Querymessageprompt_3, MyResources. title_Alert, MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
            // MessageBox.Show is modal, so the dialog closes only after the user dismisses the
            // message.
            Close();
        }

        #endregion


        #region 恢复默认按钮事件处理程序

        /// <summary>
        /// Defaults are applied and saved at once with no check, replacing both live and stored
        /// values; unlike Save, the dialog stays open so the reset values can still be edited.
        /// </summary>
        private void button_Ns_Click( object sender, EventArgs e )
        {
            // 算法参数默认值
            // Restore default factory configuration
            form_Main.signalTimer.Interval = DefaultTubeTestDataUIUpdateInterval; // 数据UI界面刷新间隔
            textBox_UIUpdateInterval.SetText( DefaultTubeTestDataUIUpdateInterval.ToString(), true );
            Properties.Settings.Default.TubeTestDataUIUpdateInterval = DefaultTubeTestDataUIUpdateInterval;

            // 断卷子数量阈值
            form_Main.GetTester().SetBrokenTubThreshold( DefaultBrokenTubThreshold );
            textBox_BrokenTubThreshold.SetText( DefaultBrokenTubThreshold.ToString(), true );
            Properties.Settings.Default.BrokenTubThreshold = DefaultBrokenTubThreshold;

            // 笔压传感信号下限阈值
            string str_SenSignalLimitValue = "160";
            // Kept as text so the same string fills the box while its parsed value, 160, goes to
            // the main window and the settings.
            int penSignalLowerBound = int.Parse( str_SenSignalLimitValue );
            form_Main.PressureSensitivePenSignalLowerBound = penSignalLowerBound;
            textBox_PenSignalLowerBound.SetText( str_SenSignalLimitValue, true );
            Properties.Settings.Default.PressureSensitivePenSignalValueLowerBound = penSignalLowerBound;


            // 保存设置
            // Save the configuration file after the user modifies the configuration
            Properties.Settings.Default.Save();


            // No Close() follows, so the user stays on the dialog after the reset.
            MessageBox.Show( MyResources. DefaultReseted, MyResources. title_Alert, MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
        }
        #endregion


        #region 程序异常事件处理程序

        // 右键双击标题抛出测试异常
        // Right double-click on the title throws a test exception
        private void label_exp_DoubleClick( object sender, MouseEventArgs e )
        {
            // Only a right-button double-click throws; the exception leaves this handler
            // unhandled.
            if (e.Button == MouseButtons.Right)
            {
                throw (new Exception( MyResources. ExceptionTest ));
            }
            
            // A double-click with any other button logs the help resource text instead.
            DetectionLauncher.Startup.LogInfo( MyResources. HelpAddr );
        }

        #endregion


        #region 资源释放

        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the base form still releases its own
            // resources.
            base.Dispose( disposing );
        }

        #endregion


        #region 窗体设计器生成的代码

        /// <summary>
        /// Each box accepts digits only with at most 10 characters, so text such as 9999999999 fits
        /// the box but exceeds Int32.MaxValue 2147483647 and is rejected by the Save check.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_Main = new GARREREL_LinearGradientPanel();
            this.textBox_BrokenTubThreshold = new GARREREL_AutoTextBox();
            this.label_BrokenTubThreshold = new System.Windows.Forms.Label();
            this.textBox_UIUpdateInterval = new GARREREL_AutoTextBox();
            this.label_UIUpdateInterval = new System.Windows.Forms.Label();
            this.button_Close = new GARREREL_FlatStyleButton();
            this.button_Ns = new GARREREL_ProgressButton();
            this.button_Ps = new GARREREL_ProgressButton();
            this.pictureBox_Icon = new System.Windows.Forms.PictureBox();
            this.label_exp = new System.Windows.Forms.Label();
            this.textBox_PenSignalLowerBound = new GARREREL_AutoTextBox();
            this.label_PenSignalLowerBound = new System.Windows.Forms.Label();
            this.panel_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Icon)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_Main
            // 
            this.panel_Main.Color1 = System.Drawing.Color.FromArgb(38, 58, 202);
            this.panel_Main.Color2 = System.Drawing.Color.FromArgb(88, 154, 254);
            this.panel_Main.Controls.Add(this.textBox_PenSignalLowerBound);
            this.panel_Main.Controls.Add(this.label_PenSignalLowerBound);
            this.panel_Main.Controls.Add(this.textBox_BrokenTubThreshold);
            this.panel_Main.Controls.Add(this.label_BrokenTubThreshold);
            this.panel_Main.Controls.Add(this.textBox_UIUpdateInterval);
            this.panel_Main.Controls.Add(this.label_UIUpdateInterval);
            this.panel_Main.Controls.Add(this.button_Close);
            this.panel_Main.Controls.Add(this.button_Ns);
            this.panel_Main.Controls.Add(this.button_Ps);
            this.panel_Main.Controls.Add(this.pictureBox_Icon);
            this.panel_Main.Controls.Add(this.label_exp);
            this.panel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Main.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panel_Main.Location = new System.Drawing.Point(0, 0);
            this.panel_Main.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Size = new System.Drawing.Size(700, 400);
            this.panel_Main.TabIndex = 0;
            // 
            // textBox_BrokenTubThreshold
            // 
            this.textBox_BrokenTubThreshold.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 20F);
            this.textBox_BrokenTubThreshold.IntervalChar = string.Empty;
            this.textBox_BrokenTubThreshold.IntervalCharLocation = new System.Drawing.Point(0, 0);
            this.textBox_BrokenTubThreshold.Location = new System.Drawing.Point(272, 107);
            this.textBox_BrokenTubThreshold.Mode = GARREREL_AutoTextBox.TextBoxInputMode.NumberOnly;
            this.textBox_BrokenTubThreshold.Name = "textBox_BrokenTubThreshold";
            this.textBox_BrokenTubThreshold.Padding = 0;
            this.textBox_BrokenTubThreshold.Size = new System.Drawing.Size(100, 38);
            this.textBox_BrokenTubThreshold.TabIndex = 24;
            this.textBox_BrokenTubThreshold.TextBoxAmount = 1;
            this.textBox_BrokenTubThreshold.TextBoxMaxLength = 10;
            this.textBox_BrokenTubThreshold.TextBoxSize = new System.Drawing.Size(100, 38);
            // 
            // label_BrokenTubThreshold
            // 
            this.label_BrokenTubThreshold.AutoSize = true;
            this.label_BrokenTubThreshold.BackColor = System.Drawing.Color.Transparent;
            this.label_BrokenTubThreshold.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_BrokenTubThreshold.ForeColor = System.Drawing.Color.White;
            this.label_BrokenTubThreshold.Location = new System.Drawing.Point(43, 113);
            this.label_BrokenTubThreshold.Name = "label_BrokenTubThreshold";
            this.label_BrokenTubThreshold.Size = new System.Drawing.Size(172, 24);
            this.label_BrokenTubThreshold.TabIndex = 23;
            this.label_BrokenTubThreshold.Text = "断卷子数量阈值";
            // 
            // textBox_UIUpdateInterval
            // 
            this.textBox_UIUpdateInterval.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 20F);
            this.textBox_UIUpdateInterval.IntervalChar = string.Empty;
            this.textBox_UIUpdateInterval.IntervalCharLocation = new System.Drawing.Point(0, 0);
            this.textBox_UIUpdateInterval.Location = new System.Drawing.Point(272, 43);
            this.textBox_UIUpdateInterval.Mode = GARREREL_AutoTextBox.TextBoxInputMode.NumberOnly;
            this.textBox_UIUpdateInterval.Name = "textBox_UIUpdateInterval";
            this.textBox_UIUpdateInterval.Padding = 0;
            this.textBox_UIUpdateInterval.Size = new System.Drawing.Size(100, 38);
            this.textBox_UIUpdateInterval.TabIndex = 22;
            this.textBox_UIUpdateInterval.TextBoxAmount = 1;
            this.textBox_UIUpdateInterval.TextBoxMaxLength = 10;
            this.textBox_UIUpdateInterval.TextBoxSize = new System.Drawing.Size(100, 38);
            // 
            // label_UIUpdateInterval
            // 
            this.label_UIUpdateInterval.AutoSize = true;
            this.label_UIUpdateInterval.BackColor = System.Drawing.Color.Transparent;
            this.label_UIUpdateInterval.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_UIUpdateInterval.ForeColor = System.Drawing.Color.White;
            this.label_UIUpdateInterval.Location = new System.Drawing.Point(43, 49);
            this.label_UIUpdateInterval.Name = "label_UIUpdateInterval";
            this.label_UIUpdateInterval.Size = new System.Drawing.Size(208, 24);
            this.label_UIUpdateInterval.TabIndex = 21;
            this.label_UIUpdateInterval.Text = "数据界面刷新间隔";
            // 
            // button_Close
            // 
            this.button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Close.BackColor = System.Drawing.Color.Transparent;
            this.button_Close.ButtonImage = Properties.Resources.GetAcceptButtonBitmap();
            this.button_Close.ImageLocation = new System.Drawing.Point(13, 8);
            this.button_Close.ImageSize = new System.Drawing.Size(15, 15);
            this.button_Close.Location = new System.Drawing.Point(660, 0);
            this.button_Close.Margin = new System.Windows.Forms.Padding(0);
            this.button_Close.MouseDownColor = System.Drawing.Color.DarkRed;
            this.button_Close.MouseEnterColor = System.Drawing.Color.Red;
            this.button_Close.Name = "button_Close";
            this.button_Close.NormalColor = System.Drawing.Color.Transparent;
            this.button_Close.Size = new System.Drawing.Size(40, 30);
            this.button_Close.TabIndex = 20;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // button_Ns
            // 
            this.button_Ns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Ns.BackColor = System.Drawing.SystemColors.Control;
            this.button_Ns.BorderColor = System.Drawing.Color.FromArgb(46, 104, 239);
            this.button_Ns.BorderWidth = 2F;
            this.button_Ns.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 12F);
            this.button_Ns.Icon = Properties.Resources.GetResetBitmap();
            this.button_Ns.IconLocation = new System.Drawing.Point(8, 8);
            this.button_Ns.IconSize = new System.Drawing.Size(30, 30);
            this.button_Ns.Location = new System.Drawing.Point(11, 331);
            this.button_Ns.MouseDownColor = System.Drawing.Color.FromArgb(18, 86, 188);
            this.button_Ns.MouseEnterColor = System.Drawing.Color.FromArgb(155, 202, 240);
            this.button_Ns.Name = "button_Ns";
            this.button_Ns.Percentage = 0;
            this.button_Ns.ProgressStatusColor = System.Drawing.Color.Green;
            this.button_Ns.SelectedColor = System.Drawing.Color.FromArgb(155, 202, 240);
            this.button_Ns.Size = new System.Drawing.Size(140, 45);
            this.button_Ns.TabIndex = 19;
            this.button_Ns.Text = "恢复默认";
            this.button_Ns.TextLocation = new System.Drawing.Point(85, 12);
            this.button_Ns.Working = false;
            this.button_Ns.Click += new System.EventHandler(this.button_Ns_Click);
            // 
            // button_Ps
            // 
            this.button_Ps.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Ps.BackColor = System.Drawing.SystemColors.Control;
            this.button_Ps.BorderColor = System.Drawing.Color.FromArgb(46, 104, 239);
            this.button_Ps.BorderWidth = 2F;
            this.button_Ps.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 12F);
            this.button_Ps.Icon = Properties.Resources.GetSaveIconBitmap();
            this.button_Ps.IconLocation = new System.Drawing.Point(8, 8);
            this.button_Ps.IconSize = new System.Drawing.Size(30, 30);
            this.button_Ps.Location = new System.Drawing.Point(534, 331);
            this.button_Ps.MouseDownColor = System.Drawing.Color.FromArgb(18, 86, 188);
            this.button_Ps.MouseEnterColor = System.Drawing.Color.FromArgb(155, 202, 240);
            this.button_Ps.Name = "button_Ps";
            this.button_Ps.Percentage = 0;
            this.button_Ps.ProgressStatusColor = System.Drawing.Color.Green;
            this.button_Ps.SelectedColor = System.Drawing.Color.FromArgb(155, 202, 240);
            this.button_Ps.Size = new System.Drawing.Size(140, 45);
            this.button_Ps.TabIndex = 18;
            this.button_Ps.Text = "保存";
            this.button_Ps.TextLocation = new System.Drawing.Point(85, 12);
            this.button_Ps.Working = false;
            this.button_Ps.Click += new System.EventHandler(this.button_Ps_Click);
            // 
            // pictureBox_Icon
            // 
            this.pictureBox_Icon.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_Icon.Image = Properties.Resources.GetDeleteButtonBitmap();
            this.pictureBox_Icon.Location = new System.Drawing.Point(4, 1);
            this.pictureBox_Icon.Name = "pictureBox_Icon";
            this.pictureBox_Icon.Size = new System.Drawing.Size(35, 35);
            this.pictureBox_Icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_Icon.TabIndex = 17;
            this.pictureBox_Icon.TabStop = false;
            // 
            // label_exp
            // 
            this.label_exp.AutoSize = true;
            this.label_exp.BackColor = System.Drawing.Color.Transparent;
            this.label_exp.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_exp.ForeColor = System.Drawing.Color.White;
            this.label_exp.Location = new System.Drawing.Point(47, 5);
            this.label_exp.Name = "label_exp";
            this.label_exp.Size = new System.Drawing.Size(92, 27);
            this.label_exp.TabIndex = 16;
            this.label_exp.Text = "调试模式";
            this.label_exp.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.label_exp_DoubleClick);
            // 
            // textBox_PenSignalLowerBound
            // 
            this.textBox_PenSignalLowerBound.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 20F);
            this.textBox_PenSignalLowerBound.IntervalChar = string.Empty;
            this.textBox_PenSignalLowerBound.IntervalCharLocation = new System.Drawing.Point(0, 0);
            this.textBox_PenSignalLowerBound.Location = new System.Drawing.Point(272, 162);
            this.textBox_PenSignalLowerBound.Mode = GARREREL_AutoTextBox.TextBoxInputMode.NumberOnly;
            this.textBox_PenSignalLowerBound.Name = "textBox_PenSignalLowerBound";
            this.textBox_PenSignalLowerBound.Padding = 0;
            this.textBox_PenSignalLowerBound.Size = new System.Drawing.Size(100, 38);
            this.textBox_PenSignalLowerBound.TabIndex = 26;
            this.textBox_PenSignalLowerBound.TextBoxAmount = 1;
            this.textBox_PenSignalLowerBound.TextBoxMaxLength = 10;
            this.textBox_PenSignalLowerBound.TextBoxSize = new System.Drawing.Size(100, 38);
            // 
            // label_PenSignalLowerBound
            // 
            this.label_PenSignalLowerBound.AutoSize = true;
            this.label_PenSignalLowerBound.BackColor = System.Drawing.Color.Transparent;
            this.label_PenSignalLowerBound.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_PenSignalLowerBound.ForeColor = System.Drawing.Color.White;
            this.label_PenSignalLowerBound.Location = new System.Drawing.Point(43, 168);
            this.label_PenSignalLowerBound.Name = "label_PenSignalLowerBound";
            this.label_PenSignalLowerBound.Size = new System.Drawing.Size(226, 24);
            this.label_PenSignalLowerBound.TabIndex = 25;
            this.label_PenSignalLowerBound.Text = "笔压传感信号下限阈值";
            // 
            // Form_Debug
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(700, 400);
            this.Controls.Add(this.panel_Main);
            this.Name = "Form_Debug";
            this.Opacity = 0.95D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.Form_Debug_Load);
            this.panel_Main.ResumeLayout(false);
            this.panel_Main.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Icon)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
