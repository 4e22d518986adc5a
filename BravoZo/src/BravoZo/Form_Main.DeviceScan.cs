/*
 * Runs the main form's device-scan, signal-test and firmware-flash sequences. A nested flow object
 * binds the tester to the device named in a notification and reconnects when needed.
 * RunStartupAsync sizes one index array per chart from the touch device's channel counts, then,
 * depending on the current mode, runs a module, refreshes touch mode, or connects and starts
 * signalTimer. The timer's tick handler reads those arrays, so startup must size them before the
 * first tick. The other handlers refold the panel and reconnect, poll for a lost connection while
 * the summary panel shows, or check firmware details against the device before flashing.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DALRETIX.CodeKit.Utils;
using RenleRel;
using BravoZo.CSFiles;
using DeviceEvents;
using DetectionLauncher;
using StringResources;
using Pen = System.Drawing.Pen;
using Serilog;

namespace BravoZo
{
    public partial class Form_Main : Form_BorderlessWithDropShadow
    {
        private sealed partial class DeviceScanFlow
        {
            /// <summary>
            /// Owner and NotificationArgs must both be set before RunAsync. Item1 is passed to the
            /// tester as the device and Item2 as its path.
            /// </summary>
            internal Form_Main Owner;
            internal Tuple<string, string> NotificationArgs;

            internal async Task RunAsync()
            {
                Owner.SetSequenceRunning(true);
                Owner.LogEventMessage(DeviceEventKind.DeviceScan, StringTable.Decode(50558));

                Owner.GetTester().SetDevice(NotificationArgs.Item1);
                Owner.GetTester().SetDevicePath(NotificationArgs.Item2);
                Owner.ApplyStatus(DeviceStatus.Scanning);
                // Outside firmware-upgrade mode the tester always reconnects. In firmware-upgrade
                // mode it reconnects only when it is not already connected, so an open session is
                // kept.
                if (Owner.currentTestMode != DeviceMode.FirmwareUpgrade)
                {
                    Owner.LogEventMessage(DeviceEventKind.DeviceScan, StringTable.Decode(50570));
                    await Owner.GetTester().ReconnectAsync(3, 1000);
                }
                else if (!Owner.GetTester().IsConnected())
                {
                    Owner.LogEventMessage(DeviceEventKind.DeviceScan, StringTable.Decode(50570));
                    await Owner.GetTester().ReconnectAsync(3, 1000);
                }
            }
        }

        private async void RunStartupAsync()
        {
            // Called off the UI thread, this re-invokes itself on the UI thread, which does the
            // work, and then returns.
            if (InvokeRequired)
            {
                Invoke(new Action(RunStartupAsync));
                return;
            }

            ApplyStatus(DeviceStatus.FlowControl);
            UpdateResultView(true);

            // Each array gets one slot per channel of its kind, and the loops below fill it with
            // 0..n-1. For example, an RxCount of 4 gives {0,1,2,3}. A count of zero gives an empty
            // array.
            chartTwoValues = new int[GetTester().GetTpDevice().RxCount];

            chartThreeValues = new int[GetTester().GetTpDevice().TxCount];

            chartOneValues = new int[GetTester().GetTpDevice().GhostIndexCount];

            chartFiveValues = new int[GetTester().GetTpDevice().MutualIndexCount];

            chartSixValues = new int[GetTester().GetTpDevice().SelfRxCount];

            chartFourValues = new int[GetTester().GetTpDevice().SelfTxCount];

            for (var i = 0; i < chartTwoValues.Length; i++)
                chartTwoValues[i] = i;
            for (var i = 0; i < chartThreeValues.Length; i++)
                chartThreeValues[i] = i;
            for (var i = 0; i < chartOneValues.Length; i++)
                chartOneValues[i] = i;
            for (var i = 0; i < chartFiveValues.Length; i++)
                chartFiveValues[i] = i;
            for (var i = 0; i < chartSixValues.Length; i++)
                chartSixValues[i] = i;
            for (var i = 0; i < chartFourValues.Length; i++)
                chartFourValues[i] = i;

            // buttonStep9 is shown only while no device is connected.
            var deviceConnected = GetTester().CheckConnected();
            buttonStep9.Visible = !deviceConnected;
            if (currentTestMode == DeviceMode.TouchDeviceSettings)
            {
                if (deviceConnected)
                {
                    await RunTargetModuleAsync(DeviceMode.DeviceInfo);
                }
                else
                {
                    // The refresh is skipped while isNgSoundPlaying is set. The flag is cleared at
                    // the end of this method, which the signal-test failure paths skip by
                    // returning early.
                    if (!isNgSoundPlaying) await RefreshTouchModeAsync();
                }
            } else if (currentTestMode == DeviceMode.SignalTest)
            {
                // A failed or throwing connect is logged and returns before signalTimer starts, so
                // no chart redraw begins.
                try
                {
                    var result = await GetTester().ConnectAsync();
                    if (!result.Succeed)
                    {
                        log.Error("Flash JS2 IC error.");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    log.ErrorWithStacktrace("Product Test failed", ex);
                    return;
                }

                signalTimer.Start();
            }

            isNgSoundPlaying = false;
        }

        /// <summary>
        /// Redraws the signal-test view at the tube test data UI update interval: the tester's
        /// jitter text, and each chart over the index array RunStartupAsync sized for it.
        /// </summary>
        private void signalTimer_Tick(object sender, EventArgs e)
        {
            jitterLabel.Text = GetTester().Jitter;
            // Charts and index arrays are paired by position. chartSecondary takes chartTwoValues,
            // and chartQuinary takes chartThreeValues.
            Chart[] charts = { chartOne, chartSecondary, chartQuinary, chartFour, chartFive, chartSenary };
            int[][] indexes = { chartOneValues, chartTwoValues, chartThreeValues, chartFourValues, chartFiveValues, chartSixValues };
            for (var i = 0; i < charts.Length; i++)
            {
                // The X axis ends at the array length. For example, 4 Rx channels give indexes
                // 0..3 and a maximum of 4.
                charts[i].ChartAreas[0].AxisX.Maximum = indexes[i].Length;
                charts[i].Invalidate();
            }
        }

        private async void RunRefreshAsync()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(RunRefreshAsync));
                return;
            }


            ApplyStatus(DeviceStatus.Firmware);
            // Once this is set, PollConnectionAsync stops trying to reconnect.
            initialStateRecorded = true;
            await RunTargetModuleAsync(DeviceMode.FirmwareUpgrade);
        }


        private async void RefreshConnectionAsync()
        {
            // With the left panel visible, the fold panel folds and the method goes on only if the
            // tester is connected. Otherwise the panel unfolds and nothing else happens.
            if (panelLeft.Visible)
            {
                foldPanel.IsFolded = true;
                if (!GetTester().Connected)
                {
                    return;
                }
            }
            else
            {
                foldPanel.IsFolded = false;
                return;
            }
            try
            {
                var result = await GetTester().ConnectAsync();
                if (!result.Succeed)
                {
                    log.Error("Flash JS2 IC error.");
                }
            }
            catch (Exception ex)
            {
                log.ErrorWithStacktrace("Flash JS2 IC error.", ex);
                return;
            }
            // The timer starts and the start/stop handler runs both after success and after a
            // failed result. Only an exception skips them.
            signalTimer.Start();
            // The signal test button also starts or stops the test over the frames now streaming.
            OnStartStopClick(this, EventArgs.Empty);
        }



        private async void PollConnectionAsync()
        {
            // A reconnect runs only when all of these hold: the summary panel is visible, the
            // tester is disconnected, a sequence is running, and no initial state has been
            // recorded.
            if (panelSummary.Visible)
            {
                if (GetTester().Connected) return;
                if (!GetSequenceRunning()) return;
                if (initialStateRecorded) return;
                await GetTester().ReconnectAsync(3, 1000);
            }
        }


        private async void FlashFirmware()
        {
            // Loaded firmware data is required. Without it the user gets a warning and nothing is
            // flashed.
            if (firmwareData == null)
            {
                MessageBox.Show(Startup.GetLanguageParam().Translate("Msg_Checkfwasfirstly"), Startup.GetLanguageParam().Translate("Title_Info"), MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // Without firmware details there is a single generic warning. With details, the model
            // check and the size check can each prompt, and Cancel on either stops the flash.
            if (firmwareDetails == null)
            {
                if (MessageBox.Show(Startup.GetLanguageParam().Translate(@"Downloading a FW different from that of the Device (the FW file does not exist in GARREREL FW file list; non-matched INI in particular) may sometimes result in Device malfunction. Do you still want to download the FW to the Device?") + StringTable.Decode(1504) + Startup.GetLanguageParam().Translate("_FW_Mayconti_"), Startup.GetLanguageParam().Translate("Title_Info"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK) return;
            }
            else
            {
                if (!GetTester().GetTpDevice().TouchDeviceModel.Equals(firmwareDetails.TouchDeviceModel.Substring(1, 2)))
                {
                    Startup.LogInfo($@"Update Device model({GetTester().GetTpDevice().TouchDeviceModel}) does not match with FW file model({firmwareDetails.TouchDeviceModel.Substring(0, 2)}");
                    if (MessageBox.Show(Startup.GetLanguageParam().Translate("Msg_Nomatchwith_") + StringTable.Decode(1504) + Startup.GetLanguageParam().Translate("_FW_Mayconti_"), Startup.GetLanguageParam().Translate("Title_Info"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK) return;
                    Startup.LogInfo("Message Box --> User press OK button to continue.");
                }

                // The first two characters of Size are parsed as an integer, so "10..." gives 10.
                // A value that does not parse throws here, outside the try below.
                var touchSize = int.Parse(firmwareDetails.Size.Substring(0, 2));
                if (GetTester().GetTpDevice().TouchSize != touchSize)
                {
                    Startup.LogInfo($@"Update Device touchsize({GetTester().GetTpDevice().TouchSize}) does not match with FW file touchSize({touchSize})");
                    if (MessageBox.Show(
                            Startup.GetLanguageParam().Translate("Msg_Nomatchwith_") + StringTable.Decode(1504) + Startup.GetLanguageParam().Translate("_FW_Mayconti_"), Startup.GetLanguageParam().Translate("Title_Info"),
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) !=
                        DialogResult.OK) return;
                    Startup.LogInfo("Message Box --> User press OK button to continue.");
                }
            }

            // The log box is cleared only after every check has passed or been confirmed.
            logBox.Clear();

            try
            {
                // A flash failure is logged with its stack trace and not rethrown, and no message
                // box is shown for it.
                await GetTester().FlashS2100B0Fw(firmwareData);
            }
            catch (Exception ex)
            {
                log.ErrorWithStacktrace("S2100B0 firmware update failure.", ex);
            }
        }

    }
}
