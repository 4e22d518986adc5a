/*
 * A borderless log viewer window. On load it registers OnLogMessage with Startup and fills the
 * read-only text box with the log buffered so far. Each later message is appended on the UI
 * thread. Closing the form unregisters the listener. Dragging the gradient title panel moves the
 * window, and dragging the pointer to the top edge maximizes it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using DetectionLauncher;
using DALRETIX_Utils;
using BravoZo.Properties;
using RenleRel;
using static DALRETIX_Utils.Win32APIs;

namespace BravoZo
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Unicode)]
    public class Form_LogWatch : Form_BorderlessWithDropShadow
    {
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int HT_CAPTION = 0x2;

        private Form_Main form_Main;
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel_Main;
        private GARREREL_LinearGradientPanel keyTitlePanel;
        private RichTextBox richTextBox_Msg;
        private PictureBox pictureBox_Icon;
        private GARREREL_FlatStyleButton dalretix_FlatStyleButton_CloseForm;

        public Form_LogWatch()
        {
            InitializeComponent();
        }

        private void Form_LogWatch_Load(object sender, EventArgs e)
        {
            form_Main = Owner as Form_Main;

            // Registered here and removed in FormClosing, so the pair spans exactly the form's
            // visible lifetime.
            Startup.AddLogListener(OnLogMessage);
            richTextBox_Msg.AppendText(Startup.LogBuffer.ToString());
        }

        private void Form_LogWatch_FormClosing(object sender, FormClosingEventArgs e)
        {
            Startup.RemoveLogListener(OnLogMessage);
        }

        private void dalretix_FlatStyleButton_CloseForm_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void OnLogMessage(string message)
        {
            if (this.InvokeRequired)
            {
                // Messages can arrive on other threads; BeginInvoke queues this same method on the
                // UI thread without blocking the logger, and there InvokeRequired is false.
                this.BeginInvoke(new Action<string>(OnLogMessage), message);
            }
            else
            {
                richTextBox_Msg.AppendText(message + $"{Environment.NewLine}");
            }
        }

        private void richTextBox_Msg_TextChanged(object sender, EventArgs e)
        {
            // Moving the caret to the end after every change keeps the newest line in view.
            richTextBox_Msg.Select(richTextBox_Msg.TextLength, 0);
            richTextBox_Msg.ScrollToCaret();
        }

        private void keyTitlePanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Releasing capture and posting a caption hit lets Windows run its normal
                // title-bar drag on this borderless form.
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
                //指针和（主屏幕）屏幕的上边缘完全相同
                if (MousePosition.Y == 0)
                {
                    Screen screen = Screen.FromControl(this);
                    // MaximizedBounds is relative to the screen origin, so a screen at X 1920 with
                    // a full-height work area gives X 0.
                    this.MaximizedBounds = new Rectangle(screen.WorkingArea.X - screen.Bounds.X, screen.WorkingArea.Y - screen.Bounds.Y, screen.WorkingArea.Width, screen.WorkingArea.Height);

                    WindowState = FormWindowState.Maximized;
                }
            }
        }

        private void pictureBox_Icon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only the box is cleared, not Startup.LogBuffer, so reopening shows the whole buffer
            // again.
            richTextBox_Msg.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_LogWatch));
            this.tableLayoutPanel_Main = new TableLayoutPanel();
            this.keyTitlePanel = new GARREREL_LinearGradientPanel();
            this.dalretix_FlatStyleButton_CloseForm = new GARREREL_FlatStyleButton();
            this.pictureBox_Icon = new PictureBox();
            this.richTextBox_Msg = new RichTextBox();
            this.tableLayoutPanel_Main.SuspendLayout();
            this.keyTitlePanel.SuspendLayout();
            ((ISupportInitialize)this.pictureBox_Icon).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Main
            // 
            resources.ApplyResources(this.tableLayoutPanel_Main, "tableLayoutPanel_Main");
            this.tableLayoutPanel_Main.Controls.Add(this.keyTitlePanel, 0, 0);
            this.tableLayoutPanel_Main.Controls.Add(this.richTextBox_Msg, 0, 1);
            this.tableLayoutPanel_Main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel_Main.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.Name = "tableLayoutPanel_Main";
            // 
            // keyTitlePanel
            // 
            resources.ApplyResources(this.keyTitlePanel, "keyTitlePanel");
            this.keyTitlePanel.Color1 = Color.FromArgb(64, 64, 64);
            this.keyTitlePanel.Color2 = Color.Gray;
            this.keyTitlePanel.Controls.Add(this.dalretix_FlatStyleButton_CloseForm);
            this.keyTitlePanel.Controls.Add(this.pictureBox_Icon);
            this.keyTitlePanel.GradientMode = LinearGradientMode.Horizontal;
            this.keyTitlePanel.Name = "keyTitlePanel";
            this.keyTitlePanel.MouseMove += new MouseEventHandler(this.keyTitlePanel_MouseMove);
            // 
            // dalretix_FlatStyleButton_CloseForm
            // 
            resources.ApplyResources(this.dalretix_FlatStyleButton_CloseForm, "dalretix_FlatStyleButton_CloseForm");
            this.dalretix_FlatStyleButton_CloseForm.BackColor = Color.Transparent;
            this.dalretix_FlatStyleButton_CloseForm.ButtonImage = Resources.GetAcceptButtonBitmap();
            this.dalretix_FlatStyleButton_CloseForm.ImageLocation = new Point(12, 5);
            this.dalretix_FlatStyleButton_CloseForm.ImageSize = new Size(15, 15);
            this.dalretix_FlatStyleButton_CloseForm.MouseDownColor = Color.DarkRed;
            this.dalretix_FlatStyleButton_CloseForm.MouseEnterColor = Color.Red;
            this.dalretix_FlatStyleButton_CloseForm.Name = "dalretix_FlatStyleButton_CloseForm";
            this.dalretix_FlatStyleButton_CloseForm.NormalColor = Color.Transparent;
            this.dalretix_FlatStyleButton_CloseForm.Click += new EventHandler(this.dalretix_FlatStyleButton_CloseForm_Click);
            // 
            // pictureBox_Icon
            // 
            resources.ApplyResources(this.pictureBox_Icon, "pictureBox_Icon");
            this.pictureBox_Icon.BackColor = Color.Transparent;
            this.pictureBox_Icon.Image = Resources.GetLogWatchIconBitmap();
            this.pictureBox_Icon.InitialImage = Resources.GetLogWatchIconBitmap();
            this.pictureBox_Icon.Name = "pictureBox_Icon";
            this.pictureBox_Icon.TabStop = false;
            this.pictureBox_Icon.MouseDoubleClick += new MouseEventHandler(this.pictureBox_Icon_MouseDoubleClick);
            // 
            // richTextBox_Msg
            // 
            resources.ApplyResources(this.richTextBox_Msg, "richTextBox_Msg");
            this.richTextBox_Msg.Name = "richTextBox_Msg";
            this.richTextBox_Msg.ReadOnly = true;
            this.richTextBox_Msg.TextChanged += new EventHandler(this.richTextBox_Msg_TextChanged);
            // 
            // Form_LogWatch
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel_Main);
            this.Name = "Form_LogWatch";
            this.FormClosing += new FormClosingEventHandler(this.Form_LogWatch_FormClosing);
            this.Load += new EventHandler(this.Form_LogWatch_Load);
            this.tableLayoutPanel_Main.ResumeLayout(false);
            this.keyTitlePanel.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBox_Icon).EndInit();
            this.ResumeLayout(false);
        }
    }
}
