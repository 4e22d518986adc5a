/*
 * Drives a firmware write to the device through two public flows made of awaited steps. When a
 * wrapped step fails or throws, the flow logs a string key, raises a touch signal and returns a
 * failed ExecutionResult that carries the same key. BurnFirmwareAsync sends the reset command,
 * computes the page count, checks the cable, then sends pendingData one page per command and
 * reports progress text. ExecuteAndVerifyAsync checks the status, may run a TCon burn through
 * RestartAsync, sends the reset command again, writes the firmware data and reboots. The two flows
 * share bytesWritten: a failed page send clears it, and the second flow reads it to decide whether
 * the TCon burn runs.
 */
using System;
using DALRETIX.CodeKit.Utils;
using System.Threading.Tasks;
using BravoZo.CSFiles;
using DeviceEvents;
using DeviceTables;

namespace DeviceControl
{
    internal partial class FirmwareUpgrader
    {
        /// <summary>
        /// Steps run in a fixed order: send the reset command, check the cable, then send every
        /// page. The first failure logs, raises its touch signal and returns. An exception is
        /// treated the same as a failed result.
        /// </summary>
        public async Task<ExecutionResult> BurnFirmwareAsync()
        {
            // Only the awaited call sits inside the try. A thrown exception therefore gets the
            // same signal and key as a failed result, and the success path carries on after the
            // catch.
            try
            {
                var result = await SendResetAsync();
                if (!result.Succeed)
                {
                    logger.Error("STR_Firmware_acquisition_is_not_ready");
                    touchSampleReceived?.Invoke(TouchSample.FirmwareFileCopyFail);
                    return new ExecutionResult(false, "STR_Firmware_acquisition_is_not_ready");
                }
            }
            catch (Exception ex)
            {
                logger.ErrorWithStacktrace("STR_Firmware_acquisition_is_not_ready", ex);
                touchSampleReceived?.Invoke(TouchSample.FirmwareFileCopyFail);
                return new ExecutionResult(false, "STR_Firmware_acquisition_is_not_ready");
            }

            logger.Information("STR_Firmware_acquisition_is_complete");
            touchSampleReceived?.Invoke(TouchSample.HexReadyDone);
            // The page count has to be worked out after the reset command has been answered and
            // before the send loop uses PageCount.
            UpdatePageCount();

            try
            {
                // The cable check has its own try, so its failure reports EmergencyCableReadyFail
                // and not the reset failure. Its exception is logged through LogException with the
                // FirmwareUpgrade kind, while the reset step uses logger.ErrorWithStacktrace.
                var clrReadyResult = await UpgradeAsync(1);
                if (!clrReadyResult.Succeed)
                {
                    logger.Error("STR_The_emergency_cable_is_not_ready");
                    touchSampleReceived?.Invoke(TouchSample.EmergencyCableReadyFail);
                    return new ExecutionResult(false, "STR_The_emergency_cable_is_not_ready");
                }
            }
            catch (Exception ex)
            {
                LogException(DeviceEventKind.FirmwareUpgrade, "STR_The_emergency_cable_is_not_ready", ex);
                touchSampleReceived?.Invoke(TouchSample.EmergencyCableReadyFail);
                return new ExecutionResult(false, "STR_The_emergency_cable_is_not_ready");
            }
            touchSampleReceived?.Invoke(TouchSample.EmergencyCableReadyDone);

            RaiseLog(DeviceEventKind.FirmwareUpgrade, "Start STEP_BURN");
            RaiseLog(DeviceEventKind.FirmwareUpgrade, "STEP_BURN_DATA");

            // One buffer is reused for every page. Bytes 0 and 1 hold the burn-page header, copied
            // once before the loop, and the loop rewrites the per-page fields before each send.
            // packetLength must be at least 63 to hold the 7 leading bytes plus 56 payload bytes.
            var data = new byte[packetLength];
            data[0] = ByteTable.BurnPage[0];
            data[1] = ByteTable.BurnPage[1];

            for (int page = 0; page < PageCount; page++)
            {
                data[2] = 0x01;
                data[4] = 0x01;
                // The page number is split with the low byte first, so page 300 gives data[5] = 44
                // and data[6] = 1.
                data[5] = (byte)(page % 256);
                data[6] = (byte)(page / 256);

                // Each page carries 56 data bytes taken from pendingData at offset page*56. For
                // example, page 2 copies pendingData[112..167] into data[7..62]. The DataLength
                // check stops the copy at the end of the data on the final page, so it never reads
                // past DataLength.
                for (int index = 0; index < 56; index++)
                {
                    if (index + (page * 56) < DataLength)
                    {
                        data[7 + index] = pendingData[index + page * 56];
                    }
                }

                try
                {
                    var startBurnTcon = await SendCommandAsync(data, writeTimeout, pollInterval, null);
                    if (!startBurnTcon.Succeed)
                    {
                        logger.Error("STR_Firmware_burn_failed");
                        touchSampleReceived?.Invoke(TouchSample.BurnFail);

                        // Clearing bytesWritten after a failed send is what makes
                        // ExecuteAndVerifyAsync run its TCon burn step later.
                        bytesWritten = 0;
                        return new ExecutionResult(false, "STR_Firmware_burn_failed");
                    }
                }
                catch (Exception ex)
                {
                    logger.ErrorWithStacktrace("STR_Firmware_burn_failed", ex);
                    touchSampleReceived?.Invoke(TouchSample.BurnFail);

                    bytesWritten = 0;
                    return new ExecutionResult(false, "STR_Firmware_burn_failed");
                }

                // Progress goes out once per tenth of the pages. With PageCount 250, total is 25,
                // so messages fire after pages 25, 50, …, 250 as "10%" through "100%". Under ten
                // pages there is no tenth to report, and none goes out.
                int total = PageCount / 10;
                if (total > 0 && ((page + 1) % total) == 0)
                {
                    logMessageReceived?.Invoke(((page + 1) / total * 10) + "%");
                }
            }

            RaiseLog(DeviceEventKind.FirmwareUpgrade, "End STEP_BURN");
            // A successful run carries an empty message, while each failure carries the string key
            // that was also logged.
            return new ExecutionResult(true, string.Empty);
        }

        /// <summary>
        /// This runs the steps around the burn in order: check the upgrade status, run the TCon burn
        /// only if bytesWritten is 0, send the reset command again, write the firmware data, then
        /// reboot.
        /// Any step that fails ends the run before the reboot.
        /// </summary>
        public async Task<ExecutionResult> ExecuteAndVerifyAsync()
        {
            RaiseLog(DeviceEventKind.FirmwareUpgrade, "ExecuteAndVerifyTcon");

            try
            {
                // The status check runs first, and its failure is reported as a power-up setting
                // failure with PowerInitFail.
                var statusResult = await CheckUpgradeStatusAsync();
                if (!statusResult.Succeed)
                {
                    logger.Error("STR_Power_up_setting_failed");
                    touchSampleReceived?.Invoke(TouchSample.PowerInitFail);
                    return new ExecutionResult(false, "STR_Power_up_setting_failed");
                }
            }
            catch (Exception ex)
            {
                logger.ErrorWithStacktrace("STR_Power_up_setting_failed", ex);
                touchSampleReceived?.Invoke(TouchSample.PowerInitFail);
                return new ExecutionResult(false, "STR_Power_up_setting_failed");
            }

            // BurnFirmwareAsync leaves bytesWritten at 0 after a failed page send. At that value,
            // RestartAsync runs as the TCon burn; any other value skips straight to the wait step.
            if (bytesWritten == 0)
            {
                logger.Information("STR_Start_TCon_burn");
                touchSampleReceived?.Invoke(TouchSample.TconBurnStart);

                try
                {
                    var burnResult = await RestartAsync();
                    if (!burnResult.Succeed)
                    {
                        logger.Error("STR_TCon_Burn_Fail");
                        touchSampleReceived?.Invoke(TouchSample.TconBurnFail);

                        return new ExecutionResult(false, "STR_TCon_Burn_Fail");
                    }
                }
                catch (Exception ex)
                {
                    logger.ErrorWithStacktrace("STR_TCon_Burn_Fail", ex);
                    touchSampleReceived?.Invoke(TouchSample.TconBurnFail);

                    return new ExecutionResult(false, "STR_TCon_Burn_Fail");
                }
                logger.Information("STR_TCon_Burn_Done");
                touchSampleReceived?.Invoke(TouchSample.TconBurnDone);
            }

            RaiseLog(DeviceEventKind.FirmwareUpgrade, "STEP_WAIT_PDP_5V_STABLE");

            try
            {
                // The reset command is sent a second time here, with the same failure signal as in
                // BurnFirmwareAsync.
                var resetResult = await SendResetAsync();
                if (!resetResult.Succeed)
                {
                    logger.Error("STR_Firmware_acquisition_is_not_ready");
                    touchSampleReceived?.Invoke(TouchSample.FirmwareFileCopyFail);
                    return new ExecutionResult(false, "STR_Firmware_acquisition_is_not_ready");
                }
            }
            catch (Exception ex)
            {
                logger.ErrorWithStacktrace("STR_Firmware_acquisition_is_not_ready", ex);
                touchSampleReceived?.Invoke(TouchSample.FirmwareFileCopyFail);
                return new ExecutionResult(false, "STR_Firmware_acquisition_is_not_ready");
            }

            RaiseLog(DeviceEventKind.FirmwareUpgrade, "STEP_TCON_BURN_END_BURN_ON2");
            // HexReadyDone is raised again, which matches the signal BurnFirmwareAsync gives after
            // its own reset succeeds.
            touchSampleReceived?.Invoke(TouchSample.HexReadyDone);

            try
            {
                // Failures here reuse the burn-failure key and the BurnFail signal from the page
                // loop, but unlike that loop they leave bytesWritten unchanged.
                var writeResult = await WriteFirmwareDataAsync();
                if (!writeResult.Succeed)
                {
                    logger.Error("STR_Firmware_burn_failed");
                    touchSampleReceived?.Invoke(TouchSample.BurnFail);
                    return new ExecutionResult(false, "STR_Firmware_burn_failed");
                }
            }
            catch (Exception ex)
            {
                logger.ErrorWithStacktrace("STR_Firmware_burn_failed", ex);
                touchSampleReceived?.Invoke(TouchSample.BurnFail);
                return new ExecutionResult(false, "STR_Firmware_burn_failed");
            }

            logger.Information("STR_TCON_burn_verify_done");
            logger.Information("STR_Waiting_TCon_Data_Burn");

            // The reboot is awaited outside any try, so an exception from it reaches the caller
            // instead of becoming a failed result. Its return value is not checked, so the flow
            // reports success once the data write has passed.
            await RebootAsync(1);

            return new ExecutionResult(true, string.Empty);
        }
    }
}
