/*
 * Handles the main form's language switching, its reactions to resizing, releasing the device and
 * two diagnostic menu actions. The language handlers set the UI culture, reapply resources to
 * controls and menus, and refresh the status and test-mode views. They then save the choice and
 * put back the window and fold state captured at the start. The resize handlers refresh the side
 * or status views through the tester. The release and alarm-stop methods disconnect the tester
 * without letting exceptions reach the caller, and the two click handlers report failed tester
 * calls in a message box.
 */
using System;
using System.IO.Ports;
using System.Threading.Tasks;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using BravoZo.CSFiles;
using System.Text;
using System.Xml.Linq;
using System.Data;
using DALRETIX.CodeKit.Utils;
using BravoZo.Properties;
using static System.Windows.Forms.DataVisualization.Charting.DataPoint;
using System.Runtime.CompilerServices;
using System.Globalization;
using global::RenleRel;
using Serilog;
using DetectionLauncher;

namespace BravoZo
{
    public partial class Form_Main : Form_BorderlessWithDropShadow
    {
        /// <summary>
        /// Selects which module the form shows; currentTestMode holds one of these values and is
        /// passed to RunTargetModuleAsync after a language change so the active module is rebuilt
        /// in the new language.
        /// </summary>
        private enum DeviceMode
        {
            DeviceInfo,
            SignalTest,
            FirmwareUpgrade,
            TouchDeviceSettings,
            PressureSensitivePenSettings
        }

        private async void menuItemChinese_Click(object sender, EventArgs e)
        {
            // Does nothing when Chinese is already checked, so repeated clicks skip the whole
            // resource pass.
            if (!menuItemChinese.Checked)
            {
                // Fold and maximize state are captured first because the window is set to Normal
                // for the resource pass; both are restored at the end of the handler.
                bool wasFolded = foldPanel.IsFolded;
                bool isMaximized = WindowState == FormWindowState.Maximized;
                if (isMaximized)
                {
                    WindowState = FormWindowState.Normal;
                }

                menuItemChinese.Checked = true;
                menuItemEnglish.Checked = false;

                Startup.GetLanguageParam().Language = Localization.LanguageResources.LanguageCode.ZH;
                // The UI culture must change before ApplyResourcesRecursive runs so that resource
                // lookups resolve to Chinese strings.
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-Hans");
                bool rightPanelVisible = panelRight.Visible;

                ApplyResourcesRecursive(this);
                ApplyContextMenuResources(menu_App);
                ApplyContextMenuResources(menuChart);
                SetChartToolTips(this.toolTipMain);

                // The connection text in the labels is replaced only while the tester is
                // connected; the rest of each label's text is kept.
                if (GetTester().Connected)
                {
                    labelValueD.Text = labelValueD.Text.Replace("Not Connected", "未連接");
                    labelSideDateCode.Text = labelSideDateCode.Text.Replace("Not Connected", "未連接");
                }
                UpdateTitleBarLayout();

                if (rightPanelVisible)
                {
                    #region BassModeChange
                    ApplyStatus(this.currentDisplayState);
                    #endregion
                }
                string languageText;
                // Awaited before the record button text is set, so that text is the last write to
                // the button; which text is used depends on whether the tester is recording.
                await RunTargetModuleAsync(this.currentTestMode);
                if (GetTester().IsRecording())
                {
                    languageText = Startup.GetLanguageParam().Translate("感測指令:0x0D, 0x04");
                }
                else
                {
                    languageText = Startup.GetLanguageParam().Translate("感測指令:0x02, 0x06");
                }
                buttonRecord.Text = languageText;

                // Saved so the chosen language is used again on the next start.
                Settings.Default.Language = "zh-Hans";
                Settings.Default.Save();

                if (isMaximized)
                {
                    WindowState = FormWindowState.Maximized;
                }

                // Exactly one of the folded picture and the chart layout is shown, matching the
                // restored fold state.
                foldPanel.IsFolded = wasFolded;
                if (foldPanel.IsFolded)
                {
                    this.pictureBoxFolded.Visible = true;
                    this.chartLayoutPanel.Visible = false;
                }
                else
                {

                    this.pictureBoxFolded.Visible = false;
                    this.chartLayoutPanel.Visible = true;
                }
            }
        }

        private async void menuItemEnglish_Click(object sender, EventArgs e)
        {
            // Follows the Chinese handler with EN and en-US and swaps the labels back to the
            // English text; the record button text is not set in this handler.
            if (!menuItemEnglish.Checked)
            {
                bool wasFolded = foldPanel.IsFolded;
                bool isMaximized = WindowState == FormWindowState.Maximized;
                if (isMaximized)
                {
                    WindowState = FormWindowState.Normal;
                }

                menuItemEnglish.Checked = true;
                menuItemChinese.Checked = false;

                Startup.GetLanguageParam().Language = Localization.LanguageResources.LanguageCode.EN;
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                bool rightPanelVisible = panelRight.Visible;

                ApplyResourcesRecursive(this);
                ApplyContextMenuResources(menu_App);
                ApplyContextMenuResources(menuChart);
                SetChartToolTips(this.toolTipMain);

                if (GetTester().Connected)
                {
                    labelValueD.Text = labelValueD.Text.Replace("未連接", "Not Connected");
                    labelSideDateCode.Text = labelSideDateCode.Text.Replace("未連接", "Not Connected");
                }
                UpdateTitleBarLayout();

                if (rightPanelVisible)
                {
                    #region BassModeChange
                    ApplyStatus(this.currentDisplayState);
                    #endregion
                }

                await RunTargetModuleAsync(this.currentTestMode);

                if (foldPanel.IsFolded)
                {
                    this.pictureBoxFolded.Visible = true;
                }

                Settings.Default.Language = "en-US";
                Settings.Default.Save();

                if (isMaximized)
                {
                    WindowState = FormWindowState.Maximized;
                }

                foldPanel.IsFolded = wasFolded;
                if (foldPanel.IsFolded)
                {
                    this.pictureBoxFolded.Visible = true;
                    this.chartLayoutPanel.Visible = false;
                }
                else
                {

                    this.pictureBoxFolded.Visible = false;
                    this.chartLayoutPanel.Visible = true;
                }
            }
        }

        /// <summary>
        /// Resize fires many times during a drag, and each event starts its own
        /// RefreshTouchModeAsync, so several refreshes can be running at once.
        /// </summary>
        private async void Form_Main_Resize(object sender, EventArgs e)
        {
            if (panelSide.Visible)
            {
                await RefreshTouchModeAsync();
            }
        }

        /// <summary>
        /// ResizeEnd fires once when a move or resize finishes, so the ready query runs once per
        /// drag while the status panel is visible.
        /// </summary>
        private async void Form_Main_ResizeEnd(object sender, EventArgs e)
        {
            if (panelStatus.Visible)
            {
                await GetTester()?.QueryReadyAsync();
            }
        }

        /// <summary>
        /// Release runs the watcher step before the tester call; any exception is swallowed, so
        /// the caller never sees a failure, and the log line is written only on success.
        /// </summary>
        private async Task ReleaseDeviceAsync()
        {
            try
            {
                GetDeviceWatcher().Stop();
                await GetTester().DisconnectAsync();
                Startup.LogInfo("doBreed()");
            }
            catch
            {

            }
        }

        private async Task StopAlarmAsync()
        {
            // The alarm stops before the disconnect, so it stops even when disconnecting fails.
            alarmPlayer.Stop();
            if (GetTester().Connected)
            {
                #region DoBreed
                try
                {
                    // Disconnect errors are logged with their stack trace and not rethrown, so the
                    // status update below still runs.
                    await GetTester().DisconnectAsync();
                }
                catch (Exception ex)
                {
                    CSFiles.Extensions.ErrorWithStacktrace(log, "doBreed()", ex);
                }
                #endregion
            }

            if (currentTestMode != DeviceMode.FirmwareUpgrade)
            {
                ApplyStatus(DeviceStatus.FirmwareUpgrade);
            }
        }

        private async void DllVersion_Click(object sender, EventArgs e)
        {
            // The two branches call different tester methods; only the second one checks its
            // result and shows an error, and the first branch's outcome is ignored.
            if (GetTester().YVosErKvSd())
            {
                await GetTester().NGkf0Zunad();
            }
            else
            {
                var executionResult = await GetTester().SGPfLTb5NU();
                if (!executionResult.Succeed)
                {
                    MessageBox.Show(Startup.GetLanguageParam().GetString("正版dll版本號不正常。"), Startup.GetLanguageParam().GetString("訊息檢查"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private async void DebugInfo_Click(object sender, EventArgs e)
        {
            // A message box appears only when Succeed is false; a successful call gives no
            // feedback.
            var executionResult = await GetTester().YxUfbtBD4n();
            if (!executionResult.Succeed)
            {
                MessageBox.Show(Startup.GetLanguageParam().GetString("dll正常。"), Startup.GetLanguageParam().GetString("訊息檢查"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
