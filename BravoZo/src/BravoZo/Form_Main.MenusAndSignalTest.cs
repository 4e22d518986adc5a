/*
 * Part of the main window that keeps its display and menus in step with the tester returned by
 * GetTester(). UpdateResultView fills or blanks the chip-detail labels, which appear in both a
 * main set and a side set. The resource helpers reload localized text for controls and context
 * menus from Form_Main's resources. Other handlers append to the log, blink a title-bar warning
 * through blinkTimer and blinkCount, export the log file, and toggle test running, recording and
 * the NG alarm. The alarm toggle persists its flag in application settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using System.Windows.Forms.DataVisualization.Charting;
using System.Media;
using BravoZo.Properties;
using System.Text;
using DetectionLauncher;

namespace BravoZo
{
    public partial class Form_Main : RenleRel.Form_BorderlessWithDropShadow
    {
        /// <summary>
        /// Passing true fills both the main label set and the side label set from the same chip
        /// info, so the two always show identical values. Passing false blanks them, switches both
        /// status pictures to the blue icon, disables panelSide and hides the panels.
        /// GetTester().GetChipInfo() is called again for every field rather than cached once.
        /// </summary>
        private void UpdateResultView(bool show)
        {
            if (show)
            {
                this.labelValueF.Text = this.GetTester().GetChipInfo().PartId;
                this.labelValueE.Text = this.GetTester().GetChipInfo().ProductCode + Res.RS1067 + this.GetTester().GetChipInfo().ProductSubCode;
                this.labelValueD.Text = this.GetTester().GetChipInfo().DateCode.ToString() + Res.RS1068 + Startup.GetLanguageParam().GetString(Res.RS1069);
                this.labelValueC.Text = Res.RS1070 + this.GetTester().GetChipInfo().TestCodeA.ToString() + Res.RS1071 + this.GetTester().GetChipInfo().TestCodeB.ToString();
                this.labelValueB.Text = this.GetTester().GetChipInfo().Note.ToString();
                this.labelValueA.Text = this.GetTester().GetChipInfo().ResultCode.ToString();
                this.labelSidePartId.Text = this.GetTester().GetChipInfo().PartId;
                this.labelSideProductCode.Text = this.GetTester().GetChipInfo().ProductCode + Res.RS1067 + this.GetTester().GetChipInfo().ProductSubCode;
                this.labelSideDateCode.Text = this.GetTester().GetChipInfo().DateCode.ToString() + Res.RS1068 + Startup.GetLanguageParam().GetString(Res.RS1069);
                this.labelSideC.Text = Res.RS1070 + this.GetTester().GetChipInfo().TestCodeA.ToString() + Res.RS1071 + this.GetTester().GetChipInfo().TestCodeB.ToString();
                this.labelSideNote.Text = this.GetTester().GetChipInfo().Note.ToString();
                this.labelSideA.Text = this.GetTester().GetChipInfo().ResultCode.ToString();
                this.picStatusLeft.Image = BravoZo.Properties.Resources.GetConnectedStatusBitmap();
                this.labelLogo.Text = Startup.GetLanguageParam().GetString(Res.RS1082);
                this.layoutSideDeviceInfo.Visible = true;
                // The file-related side sections and actionLayout follow IsFileLoaded(). With no
                // file loaded, the file name label is emptied and those sections stay hidden even
                // while a device is connected.
                if (this.GetTester().IsFileLoaded())
                {
                    this.ShowFileName(this.GetTester().GetFileName());
                    this.layoutSide23.Visible = true;
                    this.layoutSide25.Visible = true;
                }
                else
                {
                    this.labelFileName.Text = string.Empty;
                    this.layoutSide23.Visible = false;
                    this.layoutSide25.Visible = false;
                }
                this.picStatusRight.Image = BravoZo.Properties.Resources.GetConnectedStatusBitmap();
                this.panelSide.Enabled = true;
                if (this.GetTester().IsFileLoaded())
                {
                    this.actionLayout.Visible = true;
                    return;
                }
                this.actionLayout.Visible = false;
                return;
            }
            // The clear path also blanks labels the show path never writes (labelProgress,
            // chipPlatformLabel, labelSideProgress, labelSideChipPlatform), so values set
            // elsewhere do not survive a disconnect.
            this.labelValueF.Text = "";
            this.labelValueE.Text = "";
            this.labelProgress.Text = "";
            this.labelValueD.Text = "";
            this.labelValueC.Text = "";
            this.labelValueB.Text = "";
            this.labelValueA.Text = "";
            this.chipPlatformLabel.Text = "";
            this.chipInfoLayout.Visible = false;
            this.layoutSide23.Visible = false;
            this.layoutSide25.Visible = false;
            this.labelSidePartId.Text = "";
            this.labelSideProductCode.Text = "";
            this.labelSideProgress.Text = "";
            this.labelSideDateCode.Text = "";
            this.labelSideC.Text = "";
            this.labelSideNote.Text = "";
            this.labelSideA.Text = "";
            this.labelSideChipPlatform.Text = "";
            this.layoutSideChipPlatform.Visible = false;
            this.picStatusLeft.Image = BravoZo.Properties.Resources.GetBlueIconBitmap();
            this.labelLogo.Text = Startup.GetLanguageParam().GetString(Res.RS1072);
            this.layoutSideDeviceInfo.Visible = false;
            this.picStatusRight.Image = BravoZo.Properties.Resources.GetBlueIconBitmap();
            this.panelSide.Enabled = false;
            this.SetPanelsVisible(false);
        }

        private byte[] ReadFileBytes(string path)
        {
            byte[] bytes;
            // Reads the whole file into memory and records its length in fileLength as a side
            // effect. The length is cast to int, so files over int.MaxValue bytes do not fit; an
            // empty file yields a zero-length array.
            using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                using (BinaryReader binaryReader = new BinaryReader(fileStream))
                {
                    // fileLength is a field that keeps the size of the last file read here. The
                    // array returned is whatever ReadBytes returns for that length.
                    this.fileLength = (int)fileStream.Length;
                    bytes = new byte[this.fileLength];
                    bytes = binaryReader.ReadBytes(this.fileLength);
                }
            }
            return bytes;
        }

        /// <summary>
        /// Safe to call from any thread. Off the UI thread it re-posts itself with BeginInvoke,
        /// which returns without waiting, so the text reaches logBox later and in post order. On
        /// the UI thread it appends directly with a trailing newline.
        /// </summary>
        private void AppendLog(string text)
        {
            if (base.InvokeRequired)
            {
                base.BeginInvoke(new Action<string>(this.AppendLog), text);
                return;
            }
            this.logBox.AppendText(text + "\n");
        }

        /// <summary>
        /// Only the direct children of foldPanel are checked, not nested controls. A control is
        /// switched only when its Name contains the RS1073 resource string. All others keep their
        /// current Enabled state.
        /// </summary>
        private void SetPanelControlsEnabled(bool enabled)
        {
            foreach (Control control in this.foldPanel.Controls)
            {
                if (control.Name.Contains(Res.RS1073))
                {
                    control.Enabled = enabled;
                }
            }
        }

        private void OnMenuButtonClick(object sender, EventArgs e)
        {
            // Opens menuChart just below btnMenu, at its left edge, by offsetting the popup by the
            // button's height.
            this.menuChart.Show(this.btnMenu, 0, this.btnMenu.Height);
        }

        private void UpdateLanguageChecks(object sender, EventArgs e)
        {
            // Only the ZH language code ticks the Chinese item. Every other language code ticks
            // English, so exactly one of the two items is ever checked.
            if (Startup.GetLanguageParam().Language == Localization.LanguageResources.LanguageCode.ZH)
            {
                this.menuItemEnglish.Checked = false;
                this.menuItemChinese.Checked = true;
                return;
            }
            this.menuItemEnglish.Checked = true;
            this.menuItemChinese.Checked = false;
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            this.PollConnectionAsync();
        }

        private void OnFlashClick(object sender, EventArgs e)
        {
            this.FlashFirmware();
        }

        /// <summary>
        /// Re-applies Form_Main's resources to each child control, keyed by its Name, and recurses
        /// into controls that have children. label_TitleBar_AppVersion is skipped together with all
        /// of its children, so its text is never overwritten.
        /// </summary>
        private void ApplyResourcesRecursive(Control parent)
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Form_Main));
            foreach (Control control in parent.Controls)
            {
                if (control != this.label_TitleBar_AppVersion)
                {
                    componentResourceManager.ApplyResources(control, control.Name);
                    if (control.HasChildren)
                    {
                        this.ApplyResourcesRecursive(control);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing unless the control is a ContextMenuStrip. Items are applied by name, and
        /// only one level of drop-down items is handled. Deeper submenus are left as they are.
        /// </summary>
        private void ApplyContextMenuResources(Control menu)
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Form_Main));
            if (menu is ContextMenuStrip)
            {
                foreach (ToolStripMenuItem item in (menu as ContextMenuStrip).Items)
                {
                    componentResourceManager.ApplyResources(item, item.Name);
                    if (item.DropDownItems.Count != 0)
                    {
                        this.ApplyMenuItemResources(item);
                    }
                }
            }
        }

        /// <summary>
        /// Applies resources to the drop-down items of one menu item only. It does not recurse into
        /// their own drop-downs.
        /// </summary>
        private void ApplyMenuItemResources(ToolStripMenuItem menuItem)
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Form_Main));
            foreach (ToolStripItem item in menuItem.DropDownItems)
            {
                componentResourceManager.ApplyResources(item, item.Name);
            }
        }

        /// <summary>
        /// All six charts get the same localized tooltip text, RS1078, on the given ToolTip
        /// instance.
        /// </summary>
        private void SetChartToolTips(ToolTip toolTip)
        {
            List<Chart> list = new List<Chart>();
            list.Add(this.chartQuinary);
            list.Add(this.chartOne);
            list.Add(this.chartSenary);
            list.Add(this.chartFive);
            list.Add(this.chartFour);
            list.Add(this.chartSecondary);
            foreach (Chart chart in list)
            {
                toolTip.SetToolTip(chart, Startup.GetLanguageParam().GetString(Res.RS1078));
            }
        }

        private void LogMessage(string message)
        {
            Startup.LogInfo(message);
        }

        private void OpenLogWatchForm(object sender, EventArgs e)
        {
            new Form_LogWatch().Show(this);
        }

        /// <summary>
        /// Logged as the enum name, a colon and the message, e.g. "X:text" for a kind named X.
        /// </summary>
        private void LogEventMessage(DeviceEvents.DeviceEventKind kind, string message)
        {
            Startup.LogInfo(kind.ToString() + ":" + message);
        }

        /// <summary>
        /// Shows a warning and stops when the data folder does not exist. Otherwise it passes the
        /// folder path to Process.Start.
        /// </summary>
        private void OpenReportFolder(object sender, EventArgs e)
        {
            if (!Directory.Exists(Startup.DataFolder()))
            {
                MessageBox.Show(Res.RS1079, Res.RS1080, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Process.Start(Startup.DataFolder());
        }

        /// <summary>
        /// Resetting blinkCount here means a repeated call restarts a full blink sequence instead
        /// of continuing the old one.
        /// </summary>
        public void ShowExceptionWarning()
        {
            this.blinkCount = 0;
            this.picBox_TitleBar_ExceptionWarning.Visible = true;
            this.blinkTimer.Start();
        }

        /// <summary>
        /// Runs on each blinkTimer tick. Odd counts hide the icon and even counts show it. Starting
        /// from count 0 with the icon shown, ticks 1 to 10 give five hide/show cycles. At tick 10
        /// the timer stops, the count is reset and the icon is left visible.
        /// </summary>
        private void BlinkExceptionWarning(object sender, EventArgs e)
        {
            this.blinkCount++;
            this.picBox_TitleBar_ExceptionWarning.Visible = (this.blinkCount % 2 == 0);
            if (this.blinkCount == 10)
            {
                this.blinkTimer.Stop();
                this.blinkCount = 0;
                this.picBox_TitleBar_ExceptionWarning.Visible = true;
            }
        }

        /// <summary>
        /// When the log file is missing, only a warning is shown. Otherwise the user picks a
        /// folder, and the log is copied there under GetLogFileName(), overwriting any file of that
        /// name. Cancelling copies nothing, and the dialog is disposed on both paths.
        /// </summary>
        private void ExportLogFile(object sender, EventArgs e)
        {
            if (!File.Exists(Startup.LogFilePath()))
            {
                MessageBox.Show(Startup.GetLanguageParam().GetString(Res.RS1081), Startup.GetLanguageParam().GetString(Res.RS1083), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                File.Copy(Startup.LogFilePath(), Path.Combine(folderBrowserDialog.SelectedPath, Startup.GetLogFileName()), true);
                MessageBox.Show(Startup.GetLanguageParam().GetString(Res.RS1084), Startup.GetLanguageParam().GetString(Res.RS1083), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            folderBrowserDialog.Dispose();
        }

        private void OnBackupClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Draws a dark grey dashed line (2 units on, 1 off) along y = 0 across the width of
        /// chartLayoutPanel. The line is drawn only while that panel is visible. The pen is
        /// disposed after each paint.
        /// </summary>
        private void DrawDividerLine(object sender, PaintEventArgs e)
        {
            if (this.chartLayoutPanel.Visible)
            {
                Pen pen = new Pen(Color.DarkGray, 1f);
                pen.DashPattern = new float[]
                {
                    2f,
                    1f
                };
                Point point = new Point(0, 0);
                Point point2 = new Point(this.chartLayoutPanel.Width, point.Y);
                e.Graphics.DrawLine(pen, point, point2);
                pen.Dispose();
            }
        }

        /// <summary>
        /// Flips EnableNGSound, mirrors it on the menu check mark and saves it to user settings so
        /// it survives a restart. The alarm is touched only in SignalTest mode when the last result
        /// exists and is false (NG). Enabling then starts the looping alarm, and disabling stops
        /// it. A null last result or a pass leaves the player alone.
        /// </summary>
        private void ToggleNGSound(object sender, EventArgs e)
        {
            this.EnableNGSound = !this.EnableNGSound;
            this.menuItemEnableNgSound.Checked = this.EnableNGSound;
            BravoZo.Properties.Settings.Default.EnableNGSound = this.EnableNGSound;
            BravoZo.Properties.Settings.Default.Save();
            if (this.EnableNGSound)
            {
                if (this.currentTestMode == DeviceMode.SignalTest && this.GetTester().GetLastResult().HasValue)
                {
                    if (!this.GetTester().GetLastResult().Value)
                    {
                        this.alarmPlayer.PlayLooping();
                        return;
                    }
                }
            }
            else if (this.currentTestMode == DeviceMode.SignalTest && this.GetTester().GetLastResult().HasValue)
            {
                if (!this.GetTester().GetLastResult().Value)
                {
                    this.alarmPlayer.Stop();
                }
            }
        }

        private void OnSignalTestClick(object sender, EventArgs e)
        {
            this.RefreshConnectionAsync();
        }

        /// <summary>
        /// Only the right mouse button enables actionLayout. Other buttons leave it unchanged.
        /// </summary>
        private void OnTableMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.actionLayout.Enabled = true;
            }
        }

        /// <summary>
        /// Toggles on IsRunning(): a running test is stopped and an idle tester is started.
        /// </summary>
        private void OnStartStopClick(object sender, EventArgs e)
        {
            if (this.GetTester().IsRunning())
            {
                this.GetTester().StopTest();
                return;
            }
            this.GetTester().StartTest();
        }

        private void OnRecordClick(object sender, EventArgs e)
        {
            // The record button (buttonRecord, whose text follows the recording state) toggles the
            // recording of NG tube data.
            if (this.GetTester().IsRecording())
            {
                this.GetTester().StopRecording();
                return;
            }
            this.GetTester().StartRecording();
        }

        /// <summary>
        /// Disposes the components container, when present, only on an explicit dispose, then lets
        /// the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
