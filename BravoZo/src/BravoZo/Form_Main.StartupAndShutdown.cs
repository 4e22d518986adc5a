/*
 * Builds the main form's startup, module switching and exit. A static constructor creates the
 * shared logger and a fixed list of device path names. AsyncConstructor sets up six charts, shows
 * the DeviceInfo page, subscribes this form's handlers to the tester's events, and then starts the
 * device watcher. RunTargetModuleAsync is the single path for changing pages: it winds down
 * whatever the current module was running, shows the target page and button, and only then updates
 * currentTestMode. Exit goes through OnShutdownCompleted, which hands ExitApplication to the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using RenleRel;
using Serilog;
using System.Threading.Tasks;
using DetectionLauncher;
using static BravoZo.CSFiles.Extensions;

namespace BravoZo
{
    public partial class Form_Main : Form_BorderlessWithDropShadow
    {
        #region Static Variables

        /// <summary>
        /// Runs once, before the first use of Form_Main, so log and devicePaths are ready for every
        /// instance and for any static member.
        /// </summary>
        static Form_Main()
        {
            log = Serilog.Log.ForContext<Form_Main>();
            devicePaths = new List<string>()
                {"PhysicsReadRawData", "PhysicsGetPressureInfoReport", "PressureSensitiveandCalibrationPage", "QueryDeviceStatus", "RUNTOPActivatedFWModule", "PhysicsHavePressureProtocol"};
        }

        #endregion

        #region Async

        /// <summary>
        /// Nothing awaits this method, so it returns at its first await. The tester handlers below
        /// are attached only after the DeviceInfo switch completes, so tester events raised before
        /// then reach none of them.
        /// </summary>
        private async void AsyncConstructor()
        {
            UpdateTitleBarLayout();

            foreach (Chart chart in new List<Chart>
                         {chartQuinary, chartOne, chartSenary, chartFive, chartFour, chartSecondary})
            {
                // Axes[0] is the X axis, so only its vertical grid lines are turned off. The Y
                // scale is fixed at 0 to 255 whatever the data, and X starts at 0 with a label
                // every 10 sensor indices.
                chart.ChartAreas[0].Axes[0].MajorGrid.Enabled = false;
                chart.ChartAreas[0].AxisX.Interval = 10;
                chart.ChartAreas[0].AxisX.Minimum = 0;
                chart.ChartAreas[0].AxisY.Maximum = 255;
                chart.ChartAreas[0].AxisY.Minimum = 0;
                chart.ChartAreas[0].AxisX.Title = $"Sensor Index";
                // Lets the user click a chart to place a vertical cursor line at a sensor index.
                chart.ChartAreas[0].CursorX.IsUserEnabled = true;
                toolTipMain.SetToolTip(chart, Startup.GetLanguageParam().Translate($"Right click on the chart to change the product(EG. rose or lily)"));
            }

            chartOne.ChartAreas[0].AxisY.Title = $"UD value";
            chartQuinary.ChartAreas[0].AxisY.Title = $"RawData value";
            chartSenary.ChartAreas[0].AxisY.Title = $"Diff value";
            chartFour.ChartAreas[0].AxisY.Title = $"SC value";
            chartFive.ChartAreas[0].AxisY.Title = $"LC value";
            chartSecondary.ChartAreas[0].AxisY.Title = $"Signal Test RawData value";

            await RunTargetModuleAsync(DeviceMode.DeviceInfo);

            GetTester().AddRefreshRequested(RunRefreshAsync);
            GetTester().AddStatusErrorReceived(ShowErrorStatus);
            GetTester().AddStartupRequested(RunStartupAsync);
            GetTester().DeviceDisconnected += ResetScanState;
            GetTester().AddFileNameChanged(ShowFileName);
            GetTester().AddWaitingStarted(ShowWaitingState);
            GetTester().AddChipPlatformChanged(ShowChipInfo);
            GetTester().AddLogMessageReceived(SetInfoText);
            GetTester().AddProgressStarted(ShowProgress);
            GetTester().AddProgressFinished(HideProgress);
            GetTester().AddBusyStarted(ShowBusyLayout);
            GetTester().AddBusyFinished(HideBusyLayout);
            GetTester().AddConnectionResultChanged(ShowConnectionResult);
            GetTester().AddScanningStateChanged(SetScanningState);
            GetTester().AddSignalValueChanged(SetSignalValue);
            GetTester().AddRunResultChanged(SetRunResult);
            GetTester().AddErrorReceived(SetMessageText);
            GetTester().AddPenStatusChanged(SetPenStatus);
            GetTester().AddSetupFinished(FinishSetup);
            GetTester().AddReleaseRequested(WaitAndRelease);
            GetTester().AddTouchSampleReceived(ShowPenMessage);
            GetTester().AddWarningReceived(ShowWarningMessage);
            GetTester().AddResetRequested(ResetControls);
            GetTester().AddCompleted(ShowCompletionMessage);

            // The watcher is initialized before its handlers are added and before Launch, so no
            // window or device-loss event is raised before it has a handler.
            GetDeviceWatcher().Initialize(200);
            GetDeviceWatcher().AddDeviceFound(ConnectFoundDevice);
            GetDeviceWatcher().DeviceLost += StartDeviceScan;
            GetDeviceWatcher().Launch();
        }

        private async void OnBeforeFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                log.ErrorWithStacktrace(nameof(OnBeforeFormClosing), ex);
            }
        }

        private void OnShutdownCompleted(Task task)
        {
            // The task continuation may run off the UI thread, so Invoke moves ExitApplication
            // onto it and blocks until that call returns.
            Invoke(new Action(ExitApplication));
        }

        private void ExitApplication()
        {
            // Set before Application.Exit so the flag is already true when Exit raises the form
            // closing events.
            closeConfirmed = true;
            Application.Exit();
        }

        #endregion

        #region Common

        private async void TargetModuleSelectButton_Click(object sender, EventArgs e)
        {
            GARREREL_ProgressButton button = sender as GARREREL_ProgressButton;

            // Non-button senders are ignored, and so is a click on the page that is already
            // selected.
            if (button == null || button.Selected)
                return;

            string name = button.Name;

            // The mode is the text after the last underscore, e.g.
            // "TargetModuleSelectButton_SignalTest" gives SignalTest. With no underscore,
            // LastIndexOf returns -1 and the whole name is parsed. Enum.Parse throws if the text
            // matches no DeviceMode member.
            await RunTargetModuleAsync((DeviceMode) Enum.Parse(typeof(DeviceMode),
                name.Substring(name.LastIndexOf("_") + 1, name.Length - name.LastIndexOf("_") - 1)));
        }

        private async Task RunTargetModuleAsync(DeviceMode targetModuleName)
        {
            // Runs before anything is stopped, so choosing Cancel leaves the current module, the
            // recording and currentTestMode untouched.
            if (currentTestMode == DeviceMode.SignalTest && GetTester().IsRecording())
            {
                if (MessageBox.Show(Startup.GetLanguageParam().Translate("Your device must be connected to the Dalvenix service in accordance with the manual to access the signal test page. "), Startup.GetLanguageParam().Translate("Information"), MessageBoxButtons.OKCancel, MessageBoxIcon.Information) != DialogResult.OK)
                {
                    return;
                }
            }

            if (currentTestMode == DeviceMode.SignalTest && GetTester().Connected)
            {
                if (GetTester().IsRecording())
                {
                    GetTester().StopRecording();
                }

                // A failed stop is only logged. The switch still goes on, and the signal timer is
                // stopped either way.
                try
                {
                    await GetTester().StopAsync();
                }
                catch (Exception e)
                {
                    log.ErrorWithStacktrace(nameof(RunTargetModuleAsync), e);
                }

                signalTimer.Stop();
            }

            if (currentTestMode == DeviceMode.PressureSensitivePenSettings && GetTester().Connected &&
                GetTester().IsTouchActive())
            {
                // Errors from stopping touch mode are discarded so the page switch is not blocked.
                try
                {
                    await GetTester().StopTouchModeAsync();
                }
                catch
                {
                }
            }

            Control blueLineControl = null;

            // Matching is by substring. A page counts as a module page if its name contains
            // "_ModulePages", and it is the target if its name also contains the mode name.
            // Controls outside contentPanel are not touched.
            foreach (Control control in contentPanel.Controls)
            {
                // Hide every module page except the target one
                if (control.Name.Contains("_ModulePages"))
                {
                    if (control.Name.Contains(targetModuleName.ToString()))
                        blueLineControl = control;
                    else
                        control.Visible = false;
                }
            }

            // And make trigger control visible
            if (blueLineControl != null)
                blueLineControl.Visible = true;

            foreach (Control control in layoutSide.Controls)
            {
                if (control.Name.Contains("TargetModuleSelectButton"))
                {
                    // The selected button also sets the footer's Y position. Adding layoutSide's Y
                    // converts the button's offset inside layoutSide into contentPanel's parent
                    // coordinates.
                    if (control.Name.Contains(targetModuleName.ToString()))
                    {
                        (control as GARREREL_ProgressButton).Selected = true;
                        panelFooter.Location = new Point(panelFooter.Location.X, control.Location.Y + layoutSide.Location.Y);
                    }
                    else
                        (control as GARREREL_ProgressButton).Selected = false;
                }
            }

            // Assign the current module
            currentTestMode = targetModuleName;
        }

        #endregion

        #region Playground

        private async void DortetoThreshold_Tooltip_DoubleClick(object sender, EventArgs e)
        {
            // The page changes to DeviceInfo before the file check, so it changes even when the
            // tool is missing.
            await RunTargetModuleAsync(DeviceMode.DeviceInfo);

            if (!File.Exists(GetThresholdToolPath()))
            {
                MessageBox.Show(Startup.GetLanguageParam().Translate("Cannot find the Dorteto_Threshold_Tool_Calc.xlsx file"), Startup.GetLanguageParam().Translate("Information"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // On .NET Framework, Process.Start with a file path uses shell execute by default, so
            // the file opens in its associated application.
            Process.Start(GetThresholdToolPath());
        }

        private async void DebugButton_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                log.ErrorWithStacktrace(nameof(DebugButton_Click), ex);
            }
        }

        #endregion
    }
}
