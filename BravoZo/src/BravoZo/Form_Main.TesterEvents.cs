/*
 * Updates the main form's status area from notifications raised elsewhere: pen progress steps,
 * connection results, scanning state, signal readings, run results, messages and pen status. Each
 * entry point that may be reached from another thread first re-posts itself to the UI thread
 * through Invoke or BeginInvoke, and only then writes labels, images and buttons. The workflow
 * methods switch the form between two layouts: one with the four buttons disabled and the panel
 * controls given false, and one with the buttons enabled and the panel controls given true.
 * FinishSetup also starts the device watcher, and WaitAndRelease releases it after a one-second
 * pause. SetBusyState keeps a flag that, once set to true, is never reset by this code.
 */
using RenleRel;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;
using Timer = System.Windows.Forms.Timer;
using Clipboard = System.Windows.Forms.Clipboard;
using DataFormats = System.Windows.Forms.DataFormats;

namespace BravoZo
{
    public partial class Form_Main : Form_BorderlessWithDropShadow
    {
        #region 流程控制

        #region `Event Aggregator`事件

        #region EventAggregator.Subscribe<DeviceControl.FirmwareUpgrader.TouchSample>

        /// <summary>
        /// Appends one line to logBox for each progress step it receives; the text is looked up
        /// through the string table and translated into the current language.
        /// </summary>
        private void ShowPenMessage(DeviceControl.FirmwareUpgrader.TouchSample e)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once, so the thread reporting the
                // step is not held up while the log box redraws.
                BeginInvoke(new Action<DeviceControl.FirmwareUpgrader.TouchSample>(ShowPenMessage), e);
                return;
            }
            // Every listed step appends its translated text followed by the same untranslated
            // suffix entry, so the steps differ only in the first table entry.
            switch (e)
            {
                case DeviceControl.FirmwareUpgrader.TouchSample.Open:
                    logBox.AppendText(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(3130)) + StringResources.StringTable.Decode(1504));
                    break;
                case DeviceControl.FirmwareUpgrader.TouchSample.Signal:
                    logBox.AppendText(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(3176)) + StringResources.StringTable.Decode(1504));
                    break;
                case DeviceControl.FirmwareUpgrader.TouchSample.WaitCommand:
                    logBox.AppendText(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(3224)) + StringResources.StringTable.Decode(1504));
                    break;
                case DeviceControl.FirmwareUpgrader.TouchSample.GetMold:
                    logBox.AppendText(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(3252)) + StringResources.StringTable.Decode(1504));
                    break;
                case DeviceControl.FirmwareUpgrader.TouchSample.WaitMoldPlaced:
                    logBox.AppendText(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(3292)) + StringResources.StringTable.Decode(1504));
                    break;
                case DeviceControl.FirmwareUpgrader.TouchSample.MoveToPrePick:
                    logBox.AppendText(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(2520)) + StringResources.StringTable.Decode(1504));
                    break;
                case DeviceControl.FirmwareUpgrader.TouchSample.PickUp:
                    logBox.AppendText(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(3324)) + StringResources.StringTable.Decode(1504));
                    break;
                case DeviceControl.FirmwareUpgrader.TouchSample.Dispatch:
                    logBox.AppendText(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(3372)) + StringResources.StringTable.Decode(1504));
                    break;
                case DeviceControl.FirmwareUpgrader.TouchSample.Charge:
                    logBox.AppendText(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(3406)) + StringResources.StringTable.Decode(1504));
                    break;
                case DeviceControl.FirmwareUpgrader.TouchSample.GetRequest:
                    logBox.AppendText(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(3442)) + StringResources.StringTable.Decode(1504));
                    break;
                case DeviceControl.FirmwareUpgrader.TouchSample.GetFinish:
                    logBox.AppendText(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(3476)) + StringResources.StringTable.Decode(1504));
                    break;
                case DeviceControl.FirmwareUpgrader.TouchSample.PutRequest:
                    logBox.AppendText(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(3512)) + StringResources.StringTable.Decode(1504));
                    break;
                case DeviceControl.FirmwareUpgrader.TouchSample.PutFinish:
                    logBox.AppendText(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(3558)) + StringResources.StringTable.Decode(1504));
                    break;
                case DeviceControl.FirmwareUpgrader.TouchSample.PlaceMold:
                    logBox.AppendText(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(3610)) + StringResources.StringTable.Decode(1504));
                    break;
                case DeviceControl.FirmwareUpgrader.TouchSample.ReturnHome:
                    logBox.AppendText(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(3664)) + StringResources.StringTable.Decode(1504));
                    break;
                case DeviceControl.FirmwareUpgrader.TouchSample.Close:
                    logBox.AppendText(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(3698)) + StringResources.StringTable.Decode(1504));
                    break;
                case DeviceControl.FirmwareUpgrader.TouchSample.Error:
                    logBox.AppendText(DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(3750)) + StringResources.StringTable.Decode(1504));
                    break;
                // Any value not listed here appends nothing, and the log is left as it was.
                default:
                    break;
            }
        }

        #endregion

        #region 連線結果

        /// <summary>
        /// Shows whether the connection succeeded, with an image, a coloured result label and the
        /// status panels.
        /// </summary>
        private void ShowConnectionResult(bool e)
        {
            if (InvokeRequired)
            {
                // Invoke blocks the caller until the UI has been updated, unlike the BeginInvoke
                // used for pen steps.
                Invoke(new Action<bool>(ShowConnectionResult), e);
                return;
            }

            // The panels and the message and pen labels are shown only on success, so a failed
            // connection also hides any status they held.
            SetPanelsVisible(e);

            if (e)
            {
                StatusImage.Image = BravoZo.Properties.Resources.GetTranslatedTwBitmap();
                ResultLabel.Text = DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(3884));
                ResultLabel.ForeColor = Color.Green;
            }
            else
            {
                StatusImage.Image = BravoZo.Properties.Resources.GetFailureBitmap();
                ResultLabel.Text = DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(3906));
                ResultLabel.ForeColor = Color.Red;
            }
        }

        #endregion

        #region 掃描狀態

        /// <summary>
        /// Does no thread check of its own; SetScanButtonState marshals to the UI thread itself.
        /// </summary>
        private void SetScanningState(bool e)
        {
            SetScanButtonState(e);
        }

        #endregion

        #region EventAggregator.Subscribe<int>

        /// <summary>
        /// Does no thread check of its own; UpdateSignalDisplay handles the marshalling.
        /// </summary>
        private void SetSignalValue(int e)
        {
            UpdateSignalDisplay(e);
        }

        #endregion

        #region EventAggregator.Subscribe<bool?>

        /// <summary>
        /// A null payload means the run is still in progress, and a value means it has finished
        /// with that outcome. For example, true becomes UpdateRunStatus(false, true) and shows the
        /// green success text, while null becomes UpdateRunStatus(true, false) and shows the orange
        /// working state.
        /// </summary>
        private void SetRunResult(bool? e)
        {
            if (e.HasValue)
            {
                UpdateRunStatus(false, e.Value);
            }
            else
            {
                UpdateRunStatus(true, false);
            }
        }

        #endregion

        #region EventAggregator.Subscribe<string>

        private void SetMessageText(string e)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(SetMessageText), e);
                return;
            }

            // Null clears the label entirely. Any other string, including an empty one, is shown
            // after the prefix.
            if (e == null)
            {
                MessageLabel.Text = "";
            }
            else
            {
                // The prefix is taken straight from the string table and, unlike most label text
                // here, is not translated.
                MessageLabel.Text = StringResources.StringTable.Decode(3932) + e;
            }
        }

        private void ShowWarningMessage(string e)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(ShowWarningMessage), e);
                return;
            }

            // The detail box is overwritten each time, not appended to as logBox is, so only the
            // latest warning stays visible.
            detailBox.Text = e;
        }

        #endregion

        #region EventAggregator.Subscribe<PressureSensitivePenStatusEnum?>

        private void SetPenStatus(PressureSensitivePenStatusEnum? e)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<PressureSensitivePenStatusEnum?>(SetPenStatus), e);
                return;
            }

            // UpdatePenStatusDisplay does no thread check itself, so calls to it must go through
            // this wrapper or already be on the UI thread.
            UpdatePenStatusDisplay(e);
        }

        #endregion

        #endregion

        #region `Method & Static Method`

        #region 完成設定

        /// <summary>
        /// Locks the panel controls, disables the buttons, then starts the device watcher, all on
        /// the UI thread.
        /// </summary>
        private void FinishSetup()
        {
            // 如果此方法被跨執行緒呼叫
            if (InvokeRequired)
            {
                // BeginInvoke means a caller on a worker thread returns before the watcher has
                // actually started.
                BeginInvoke(new Action(FinishSetup));
                return;
            }

            // The panel controls are disabled and the buttons handed back before the watcher
            // starts, so the operator cannot change panel settings while it runs.
            SetPanelControlsEnabled(false);
            SetButtonsEnabled(true);
            GetDeviceWatcher().Start();
        }

        #endregion

        #region 等待並釋放

        /// <summary>
        /// Applies the busy state, waits one second, then releases the watcher. The release
        /// always happens, whatever the value of e.
        /// </summary>
        private void WaitAndRelease(bool e)
        {
            // 如果此方法被跨執行緒呼叫
            if (InvokeRequired)
            {
                // Invoke waits until SetBusyState has finished on the UI thread, so the busy
                // layout is in place before the pause. There is no return here: the rest of the
                // method goes on running on the calling thread.
                Invoke(new Action<bool>(SetBusyState), e);
            }
            else
            {
                SetBusyState(e);
            }

            // The sleep runs on the calling thread, so the UI thread stays responsive only when
            // this is called from a worker; called on the UI thread it freezes the form for one
            // second before the watcher is released.
            Thread.Sleep(1000);
            // The watcher is released only after the pause, so the busy layout is visible for at
            // least one second before release.
            GetDeviceWatcher().Release();
        }

        #endregion

        #region 顯示完成訊息

        /// <summary>
        /// Applies the busy state and, when e is true, shows a modal information dialog.
        /// </summary>
        private void ShowCompletionMessage(bool e)
        {
            // 如果此方法被跨執行緒呼叫
            if (InvokeRequired)
            {
                // Because Invoke is synchronous and the dialog is modal, a worker thread that
                // calls this stays blocked until the operator closes the dialog.
                Invoke(new Action<bool>(ShowCompletionMessage), e);
                return;
            }

            // SetBusyState runs for both outcomes, so false still reaches the failed-status branch
            // there, just without a dialog.
            SetBusyState(e);

            if (e)
            {
                MessageBox.Show(
                    DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(3806)),
                    DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(2934)),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
        }

        #endregion

        #region 重置控制項

        /// <summary>
        /// Same layout as the end of FinishSetup, but without starting the watcher.
        /// </summary>
        private void ResetControls()
        {
            // 如果此方法被跨執行緒呼叫
            if (InvokeRequired)
            {
                BeginInvoke(new Action(ResetControls));
                return;
            }

            SetPanelControlsEnabled(false);
            SetButtonsEnabled(true);
        }

        #endregion

        #region 設定忙碌狀態

        /// <summary>
        /// Has no thread check; it is reached through the Invoke paths in WaitAndRelease and
        /// ShowCompletionMessage, or directly from code already on the UI thread.
        /// </summary>
        private void SetBusyState(bool e)
        {
            SetPanelControlsEnabled(true);
            SetButtonsEnabled(false);

            // The flag only moves from false to true. A later call with false does not clear it,
            // so it records whether any call passed true.
            if (!initialStateRecorded)
            {
                initialStateRecorded = e;
            }

            if (!e)
            {
                // A true value leaves the device status untouched here; only false forces it to
                // Failed.
                ApplyStatus(DeviceStatus.Failed);
            }
        }

        #endregion

        #region 按鈕啟用狀態 true 為停用 / false 為啟用

        /// <summary>
        /// The flag is inverted relative to the name: true sets all four buttons' Enabled to false,
        /// and false enables them. FinishSetup and ResetControls therefore leave the buttons
        /// disabled, while SetBusyState leaves them enabled.
        /// </summary>
        private void SetButtonsEnabled(bool e)
        {
            if (e)
            {
                SecondaryButton.Enabled = false;
                PrimaryButton.Enabled = false;
                QuaternaryButton.Enabled = false;
                TertiaryButton.Enabled = false;
            }
            else
            {
                SecondaryButton.Enabled = true;
                PrimaryButton.Enabled = true;
                QuaternaryButton.Enabled = true;
                TertiaryButton.Enabled = true;
            }
        }

        #endregion

        #region 重置指撥開光開關按鈕 ENABLE 是 true(可使用) / Disable 是 false(不可使用)

        /// <summary>
        /// The button label and ScanPanel's visibility always change together, so the panel is
        /// visible exactly when the button shows the first of its two labels.
        /// </summary>
        private void SetScanButtonState(bool e)
        {
            // 如果此方法被跨執行緒呼叫
            if (InvokeRequired)
            {
                // 則透過回呼啟動主執行緒的控制權
                Invoke(new Action<bool>(SetScanButtonState), e);
                return;
            }

            // 當作業員指撥開光開啟
            if (e)
            {
                // 變更指撥開光文字
                ScanButton.Text = DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(3938));

                // 顯示模具移動進度
                ScanPanel.Visible = true;
            }
            else
            {
                // 變更指撥開光文字
                ScanButton.Text = DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(3964));

                // 隱藏模具移動進度
                ScanPanel.Visible = false;
            }
        }

        #endregion

        #region 更新槽號狀態文字

        /// <summary>
        /// 設置槽號
        /// </summary>
        /// <param name="e"></param>
        private void UpdateSignalDisplay(int e)
        {
            // 如果此方法被跨執行緒呼叫
            if (InvokeRequired)
            {
                // 則透過回呼啟動主執行緒的控制權
                Invoke(new Action<int>(UpdateSignalDisplay), e);
                return;
            }

            // 設置槽號
            SignalValueLabel.Text = e.ToString();

            // 當槽號為 0 時
            if (e == 0)
            {
                // The label text is already set to "0" above, but hiding it means only the neutral
                // black status text is seen; both labels are reset to black so no earlier green or
                // red carries over.
                SignalValueLabel.Visible = false;
                ThresholdStatusLabel.Text = DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(3992));
                ThresholdStatusLabel.ForeColor = Color.Black;
                SignalValueLabel.ForeColor = Color.Black;
                return;
            }
            else
            {
                SignalValueLabel.Visible = true;

                // The comparison includes the bound itself: with a bound of 50, a reading of 50
                // turns both labels green and a reading of 49 turns them red. Negative readings
                // also fall into the red branch.
                if (e >= PressureSensitivePenSignalLowerBound)
                {
                    ThresholdStatusLabel.Text = StringResources.StringTable.Decode(4032);
                    ThresholdStatusLabel.ForeColor = Color.Green;
                    SignalValueLabel.ForeColor = Color.Green;
                    return;
                }
                else
                {
                    // The pass and fail status texts come straight from the table without
                    // translation, unlike the zero-reading text.
                    ThresholdStatusLabel.Text = StringResources.StringTable.Decode(4044);
                    ThresholdStatusLabel.ForeColor = Color.Red;
                    SignalValueLabel.ForeColor = Color.Red;
                }
            }

        }

        #endregion

        #region 更新投入狀態訊號

        /// <summary>
        /// 寫入是否成功投入線上
        /// </summary>
        /// <param name="e"></param>
        private void UpdateRunStatus(bool e, bool m)
        {
            // 如果此方法被跨執行緒呼叫
            if (InvokeRequired)
            {
                // 則透過回呼啟動主執行緒的控制權
                Invoke(new Action<bool, bool>(UpdateRunStatus), e, m);
                return;
            }

            // The working state uses the same table entry for the button and the status label and
            // ignores m entirely.
            if (e)
            {
                RunButton.Text = DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(4052));
                RunButton.Working = true;

                RunStatusLabel.Visible = true;
                RunStatusLabel.Text = DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(4052));
                RunStatusLabel.ForeColor = Color.DarkOrange;
            }
            else
            {
                // RunStatusLabel's visibility is not touched in this branch, so it stays as it was
                // last set, either by the working branch or by other code.
                RunButton.Text = DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(4068));
                RunButton.Working = false;

                // m only picks the result text and colour: true gives the green success entry and
                // false the red failure entry.
                if (m)
                {
                    RunStatusLabel.Text = DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(4094));
                    RunStatusLabel.ForeColor = Color.Green;
                }
                else
                {
                    RunStatusLabel.Text = DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(4124));
                    RunStatusLabel.ForeColor = Color.Red;
                }
            }
        }

        #endregion

        #region 更新藍芽壓感筆狀態列

        /// <summary>
        /// 更新藍牙壓感筆狀態列
        /// </summary>
        /// <param name="e"></param>
        private void UpdatePenStatusDisplay(PressureSensitivePenStatusEnum? e)
        {
            // Null clears the text but leaves the last colour in place; the next non-null status
            // sets a colour again.
            if (e == null)
            {
                PenStatusLabel.Text = string.Empty;
                return;
            }

            if (e != null)
            {
                switch (e)
                {
                    case PressureSensitivePenStatusEnum.Connected:
                        PenStatusLabel.Text = DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(4152));
                        PenStatusLabel.ForeColor = Color.Green;
                        break;
                    case PressureSensitivePenStatusEnum.Disconnected:
                        PenStatusLabel.Text = DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(4174));
                        PenStatusLabel.ForeColor = Color.Red;
                        // A disconnect also clears the run-status text, so a run result shown
                        // before the pen dropped does not remain on screen.
                        RunStatusLabel.Text = string.Empty;
                        break;
                    case PressureSensitivePenStatusEnum.Shutdown:
                        PenStatusLabel.Text = DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(4202));
                        PenStatusLabel.ForeColor = Color.Red;
                        break;
                    case PressureSensitivePenStatusEnum.Paring:
                        // The pairing state reuses the same table entry as the run button's
                        // working text, shown here in orange.
                        PenStatusLabel.Text = DetectionLauncher.Startup.GetLanguageParam().Translate(StringResources.StringTable.Decode(4052));
                        PenStatusLabel.ForeColor = Color.Orange;
                        break;
                    // Values not listed leave the label's text and colour unchanged.
                    default:
                        break;
                }
            }
        }

        #endregion

        #region 顯示狀態面板

        /// <summary>
        /// The four controls share one flag, so they are always shown or hidden together;
        /// ShowConnectionResult sets them from the connection outcome.
        /// </summary>
        private void SetPanelsVisible(bool e)
        {
            StatusPanel.Visible = e;
            DetailPanel.Visible = e;
            MessageLabel.Visible = e;
            PenStatusLabel.Visible = e;
        }

        #endregion

        #endregion

        #endregion
    }
}
