/*
 * Lets the user pick firmware files, send the chosen image to the connected device and run probe,
 * restart, reset and protection-query commands, with failures logged and, for most commands,
 * reported in a message box. The touch-mode controls send one set-mode command, then read the mode
 * back from the device to decide which of the three mode buttons to enable. A timer tick polls the
 * device in three separate steps while the pen settings page is visible. Each device call goes
 * through GetTester(), and each step first checks Connected so that a disconnected device only
 * updates the UI.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading.Tasks;
using System.Windows.Forms;
using DetectionLauncher;
using DALRETIX.CodeKit.Utils;
using BravoZo.CSFiles;
using BravoZo.Properties;
using StringResources;

namespace BravoZo
{
    public partial class Form_Main : RenleRel.Form_BorderlessWithDropShadow
    {
        /// <summary>
        /// Sends firmwareImage, which ChooseKOFile_Click sets once its file parses; until then a
        /// warning box is shown and nothing is sent.
        /// </summary>
        private async void SendFirmware_Click(object sender, EventArgs e)
        {
            if (firmwareImage == null)
            {
                MessageBox.Show(Startup.GetLanguageParam().Translate(StringTable.Decode(45890)), Startup.GetLanguageParam().Translate(StringTable.Decode(4456)), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The log box is cleared before the send, so it holds only output from this transfer.
            logBox.Clear();
            try
            {
                await GetTester().SendFile(firmwareImage);
            }
            catch (Exception ex)
            {
                // A failed send is logged with its stack trace only; no message box appears.
                Extensions.ErrorWithStacktrace(log, StringTable.Decode(45924), ex);
            }
        }

        private async void ProbePen_Click(object sender, EventArgs e)
        {
            try
            {
                await GetTester().ProbePenAsync();
            }
            catch (Exception ex)
            {
                // Probe failures are logged and also shown to the user, with ex.Message appended
                // to the translated text.
                Startup.LogError(ex, StringTable.Decode(45960));
                MessageBox.Show(Startup.GetLanguageParam().Translate(StringTable.Decode(45986)) + ex.Message, Startup.GetLanguageParam().Translate(StringTable.Decode(46036)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private async void RunButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Errors from the protection query are logged with a literal label rather than a
                // table string, and are not shown in a dialog.
                await GetTester().QueryKTProtect2Async();
            }
            catch (Exception ex)
            {
                Extensions.ErrorWithStacktrace(log, "QueryKTProtect2Async()", ex);
            }
        }

        private async void ReadFirmware_Click(object sender, EventArgs e)
        {
            try
            {
                // Despite the handler's name, this restarts the device rather than reading
                // anything back.
                await GetTester().RestartAsync();
            }
            catch (Exception ex)
            {
                Startup.LogError(ex, StringTable.Decode(46050));
                MessageBox.Show(Startup.GetLanguageParam().Translate(StringTable.Decode(46096)) + ex.Message, Startup.GetLanguageParam().Translate(StringTable.Decode(46036)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private async void ResetDevice_Click(object sender, EventArgs e)
        {
            try
            {
                await GetTester().ResetDeviceAsync();
            }
            catch (Exception ex)
            {
                Startup.LogError(ex, StringTable.Decode(46150));
                MessageBox.Show(Startup.GetLanguageParam().Translate(StringTable.Decode(46186)) + ex.Message, Startup.GetLanguageParam().Translate(StringTable.Decode(46036)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Reads the current touch mode from the device and disables the button for the mode
        /// already active, so the user can only choose a different mode.
        /// </summary>
        private async Task RefreshTouchModeAsync()
        {
            // When disconnected, the label and buttons are left exactly as they were.
            if (!GetTester().Connected)
                return;

            HIDTouchDevice.TouchMode? mode;
            try
            {
                // Clearing the label first keeps a stale mode from showing while the query is
                // awaited.
                labelTouchMode.Text = "";
                ExecutionResult<HIDTouchDevice.TouchMode?> result = await GetTester().GetTouchModeAsync();
                if (!result.Succeed)
                {
                    // If the query fails, all three buttons are enabled, because the current mode
                    // is unknown.
                    log.Error(StringTable.Decode(46228) + result.Message);
                    labelTouchMode.Text = "";
                    buttonStep10.Enabled = true;
                    buttonStep12.Enabled = true;
                    buttonStep11.Enabled = true;
                    return;
                }
                mode = result.Data;
            }
            catch (Exception ex)
            {
                Extensions.ErrorWithStacktrace(log, StringTable.Decode(46264), ex);
                labelTouchMode.Text = "";
                buttonStep10.Enabled = true;
                buttonStep12.Enabled = true;
                buttonStep11.Enabled = true;
                return;
            }

            // A mode value that matches none of the three branches leaves the label empty and each
            // button in its earlier enabled state.
            if (mode.Value == default(HIDTouchDevice.TouchMode))
            {
                labelTouchMode.Text = Startup.GetLanguageParam().Translate(StringTable.Decode(46290));
                // Step 10 resets the device, which this method reports as the default mode, so it
                // is disabled while that mode is already active.
                buttonStep10.Enabled = false;
                buttonStep12.Enabled = true;
                buttonStep11.Enabled = true;
            }
            else if (mode.Value == HIDTouchDevice.TouchMode.PEN_2_0)
            {
                labelTouchMode.Text = StringTable.Decode(46322);
                buttonStep10.Enabled = true;
                buttonStep12.Enabled = false;
                buttonStep11.Enabled = true;
            }
            else if (mode.Value == HIDTouchDevice.TouchMode.PEN_Plus_2_0)
            {
                labelTouchMode.Text = StringTable.Decode(46340);
                buttonStep10.Enabled = true;
                buttonStep12.Enabled = true;
                buttonStep11.Enabled = false;
            }
        }

        private async void buttonStep10_Click(object sender, EventArgs e)
        {
            // Mapping: Step 10 resets the device, Step 11 sets PEN+ 2.0 and Step 12 sets PEN 2.0;
            // the refresh afterwards disables whichever one matches.
            await SwitchTouchModeAsync(GetTester().ResetDeviceAsync);
        }

        private async void buttonStep11_Click(object sender, EventArgs e)
        {
            await SwitchTouchModeAsync(GetTester().SetPenPlus20ModeAsync);
        }

        private async void buttonStep12_Click(object sender, EventArgs e)
        {
            await SwitchTouchModeAsync(GetTester().SetPen20ModeAsync);
        }

        /// <summary>
        /// Sends one set-mode command (MultiTouch, PEN+ 2.0 or PEN 2.0), then reads the mode back.
        /// </summary>
        private async Task SwitchTouchModeAsync(Func<Task> setMode)
        {
            try
            {
                await setMode();
            }
            catch (Exception ex)
            {
                // Errors are only logged; the refresh below still runs, so the buttons show the
                // device's real mode even after a failed switch.
                Extensions.ErrorWithStacktrace(log, nameof(SwitchTouchModeAsync), ex);
            }
            await RefreshTouchModeAsync();
        }

        private void ChooseFirmwareFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() != DialogResult.OK)
                return;
            // A header that fails the check throws, and nothing is loaded.
            try
            {
                // The header is parsed from the path first, and the bytes are read only once it
                // passes, so an invalid file leaves the previous selection intact.
                firmwareDetails = Utils.GetFirmwareInfo(dialog.FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Startup.GetLanguageParam().Translate(StringTable.Decode(46036)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // This stores firmwareData, not firmwareImage, so choosing here alone does not enable
            // SendFirmware_Click.
            firmwareData = ReadFileBytes(dialog.FileName);
            firmwarePathLabel.Text = dialog.FileName;
            firmwareSizeLabel.Text = firmwareDetails.Size;
            firmwareVersionLabel.Text = firmwareDetails.Version;
            actionLayout.Visible = true;
        }

        private void ChooseKOFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() != DialogResult.OK)
                return;
            // Here the bytes are read before parsing, and the same buffer becomes firmwareImage
            // only if GetKOFileInfo does not throw.
            byte[] data = ReadFileBytes(dialog.FileName);
            KOFileInfo info;
            try
            {
                info = Utils.GetKOFileInfo(data);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Startup.GetLanguageParam().Translate(StringTable.Decode(46036)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            firmwareImage = data;
            koPathLabel.Text = dialog.FileName;
            koVersionLabel.Text = info.Version;
            ShowFileName(System.IO.Path.GetFileName(dialog.FileName));
            actionLayout.Visible = true;
        }

        /// <summary>
        /// Each tick refreshes the status image, pen status and message in that order, each awaited
        /// to completion before the next begins. Nothing runs while the pen settings page is
        /// hidden.
        /// </summary>
        private async void timerMonitor_Tick(object sender, EventArgs e)
        {
            if (!panelPenSettings.Visible)
                return;

            await RefreshStatusImageAsync();
            // The 100 ms pauses space out the device requests, so one tick takes at least 300 ms
            // plus the time of the three calls.
            await Task.Delay(100);
            await RefreshPenStatusAsync();
            await Task.Delay(100);
            await RefreshMessageAsync();
            await Task.Delay(100);
        }

        private async Task RefreshStatusImageAsync()
        {
            if (!GetTester().Connected)
            {
                // The disconnected image is set here, but when connected this method sets no image
                // itself and only starts touch on the tester.
                StatusImage.Image = Resources.Disconnected;
                return;
            }
            await GetTester().StartTouchAsync();
        }

        private async Task RefreshPenStatusAsync()
        {
            if (!GetTester().Connected)
            {
                // Passing null lets the display show the no-pen state while disconnected.
                UpdatePenStatusDisplay(null);
                return;
            }
            await GetTester().RefreshPenStatusAsync();
        }

        private async Task RefreshMessageAsync()
        {
            if (!GetTester().Connected)
            {
                // Clearing the message keeps the last device message from lingering after a
                // disconnect.
                MessageLabel.Text = "";
                return;
            }
            await GetTester().RefreshMessageAsync();
        }
    }
}
