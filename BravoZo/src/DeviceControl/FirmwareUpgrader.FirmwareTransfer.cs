/*
 * Sends a firmware image to a HID device page by page, then checks the result, restarts and
 * reconnects the device, or resets it. All four methods return an ExecutionResult instead of
 * throwing: exceptions are caught, logged and turned into a failed result. On some failures they
 * also raise touchSampleReceived with a TouchSample value. They share partial-class state:
 * pendingData and DataLength hold the image, PageCount sets the number of packets, bytesWritten
 * records the outcome flag, and hidDevice is the open connection, which RestartDeviceAsync
 * replaces.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DALRETIX.CodeKit.Utils;
using GARREREL.TouchDeviceTools.Core.HID;
using BravoZo.CSFiles;
using DeviceEvents;
using DeviceTables;
using Serilog;
using System.Diagnostics;

namespace DeviceControl
{
    /// <summary>
    /// HID数据传输工具类 - 负责通过HID设备传输固件数据
    /// </summary>
    internal partial class FirmwareUpgrader
    {
        /// <summary>
        /// 执行固件升级
        /// </summary>
        private async Task<ExecutionResult> SendFirmwareDataAsync()
        {
            // PageCount is read only after this call, so the page count is refreshed before the
            // transfer loop starts.
            UpdatePageCount();

            // 1. 发送进入升级模式
            try
            {
                // Step 0 switches the device into upgrade mode. No data packet is sent unless this
                // step succeeds.
                if (!(await UpgradeAsync(0)).Succeed)
                {
                    logger.Error("发送进入升级模式指令失败");
                    touchSampleReceived?.Invoke(TouchSample.EnterUpgradeModeFailed);
                    return new ExecutionResult(false, "发送进入升级模式指令失败");
                }
            }
            catch (Exception ex)
            {
                LogException(DeviceEventKind.FirmwareUpgrade, "发送进入升级模式指令失败", ex);
                touchSampleReceived?.Invoke(TouchSample.EnterUpgradeModeFailed);
                return new ExecutionResult(false, "发送进入升级模式指令失败");
            }
            touchSampleReceived?.Invoke(TouchSample.SendingFirmwareData);

            RaiseLog(DeviceEventKind.FirmwareUpgrade, "开始发送固件数据");
            // The buffer size is packetLength. It must be at least 63 so that msg[7 + 55] fits.
            var msg = new byte[packetLength];
            msg[0] = ByteTable.FirmwarePage[0];
            msg[1] = ByteTable.FirmwarePage[1];

            // Each page carries 56 bytes of pendingData, from offset i * 56.
            for (int i = 0; i < PageCount; i++)
            {
                msg[2] = 1;
                //连续升级方式写入起始位为1
                msg[4] = 1;
                // The page index is written little-endian in two bytes. For example, page 300
                // gives msg[5] = 44 and msg[6] = 1, so the index must stay below 65536.
                msg[5] = (byte)(i % 256);
                msg[6] = (byte)(i / 256);
                for (int j = 0; j < 56; j++)
                {
                    // The bounds check keeps the last, partial page from reading past DataLength.
                    // Positions beyond the data are not written on that page.
                    if (j + i * 56 < DataLength)
                    {
                        msg[7 + j] = pendingData[j + i * 56];
                    }
                }
                try
                {
                    var result = await SendCommandAsync(msg, writeTimeout, pollInterval, null);
                    if (!result.Succeed)
                    {
                        logger.Error("发送固件数据指令失败");
                        touchSampleReceived?.Invoke(TouchSample.SendFirmwareDataFailed);
                        // On any packet failure, bytesWritten is set to 0 and the transfer stops
                        // at once. Later pages are not sent.
                        bytesWritten = 0;
                        return new ExecutionResult(false, "发送固件数据失败");
                    }
                }
                catch (Exception ex)
                {
                    logger.ErrorWithStacktrace("发送固件数据异常", ex);
                    touchSampleReceived?.Invoke(TouchSample.SendFirmwareDataFailed);
                    bytesWritten = 0;
                    return new ExecutionResult(false, "发送固件数据失败");
                }

                // The progress step is PageCount / 10. With fewer than 10 pages this is 0 and no
                // progress is reported. With 250 pages, s is 25 and progress is reported as 10,
                // 20 ... 100.
                var s =   PageCount/ 10;
                // With 255 pages, s is 25, so the last report is 100 at page 250. Pages 251 to 255
                // report nothing further.
                if (s > 0 && (i + 1) % s == 0)
                {
                    logMessageReceived?.Invoke(((i + 1) / s * 10).ToString());
                }
            }
            RaiseLog(DeviceEventKind.FirmwareUpgrade, "升级文件数据已发送完成,等待更新device2.bin中...");

            // Success here means only that every packet was accepted. The device's own upgrade
            // result is read later by QueryUpgradeStatusAsync.
            return new ExecutionResult(true, string.Empty);
        }
        
        /// <summary>
        /// 查询固件升级状态
        /// </summary>
        private async Task<ExecutionResult> QueryUpgradeStatusAsync()
        {
            RaiseLog(DeviceEventKind.FirmwareUpgrade, "查询固件升级状态");

            // 发送查询状态指令
            var result = await SendCommandAsync(ByteTable.UpgradeStatusQuery, writeTimeout, pollInterval, null);
            
            // A failed query returns the command's own message unchanged.
            if (!result.Succeed)
            {
                return new ExecutionResult(false, result.Message);
            }

            // 解析状态返回数据
            var responseData = result.Data.ToList();
            logger.Debug($"固件升级状态返回: {DataFormatUtils.HexArrayToString(responseData)}");

            // 根据返回数据判断升级结果
            if (responseData[2] == 0x01)
            {
                bytesWritten = 1;
                RaiseLog(DeviceEventKind.FirmwareUpgrade, "固件升级成功");
            }
            else if (responseData[2] == 0x02)
            {
                bytesWritten = 0;
                RaiseLog(DeviceEventKind.FirmwareUpgrade, "固件升级失败");
            }

            // The method returns success whenever the query command succeeded, whatever the status
            // byte said. Callers read the outcome from bytesWritten.
            return new ExecutionResult(true, string.Empty);
        }
        
        /// <summary>
        /// 重启门幕
        /// </summary>
        private async Task<ExecutionResult> RestartDeviceAsync()
        {
            // The restart command is written straight to hidDevice, not through SendCommandAsync,
            // so no reply is awaited.
            try
            {
                // 发送重启命令
                await hidDevice.WriteAsync(ByteTable.Restart, writeTimeout);
            }
            catch (Exception ex)
            {
                logger.ErrorWithStacktrace("发送重启命令失败", ex);
                return new ExecutionResult(false, "发送重启命令失败");
            }

            logger.Information("发送重启命令成功,延迟2s重连");
            await Task.Delay(TimeSpan.FromSeconds(2));

            try
            {
                // The device is searched for by firmware version, with restartTimeout as the
                // limit. The path it returns must be stored by SetDeviceName before GetDeviceName
                // is used to reopen the device below.
                var result = await QueryDevicePathAsync(GetFirmwareVersion(), restartTimeout);
                if (!result.Succeed)
                {
                    logger.Error("重连设备失败");
                    touchSampleReceived?.Invoke(TouchSample.ReconnectFailed);
                    return new ExecutionResult(false, "重连设备失败");
                }

                SetDeviceName(result.Data);
            }
            catch (Exception ex)
            {
                logger.ErrorWithStacktrace("查找设备异常：", ex);
                touchSampleReceived?.Invoke(TouchSample.ReconnectFailed);
                return new ExecutionResult(false, "查找设备异常：");
            }

            logger.Information("准备打开并检测升级状态，延迟1s");
            try
            {
                // hidDevice is replaced with a new handle. Later writes in this class go to the
                // reconnected device.
                hidDevice = HIDDevice.Open(GetDeviceName());
            }
            catch (Exception ex)
            {
                logger.ErrorWithStacktrace("打开设备异常", ex);
                touchSampleReceived?.Invoke(TouchSample.ReconnectFailed);
                return new ExecutionResult(false, "打开设备失败");
            }

            await Task.Delay(1000);
            logger.Information("开始检测设备状态");

            try
            {
                // The reconnect counts as successful only if the status check on the reopened
                // device also succeeds. This path does not raise ReconnectFailed.
                var result = await CheckUpgradeStatusAsync();
                if (!result.Succeed)
                {
                    logger.Error("获取屏幕状态失败");
                    return new ExecutionResult(false, "获取屏幕状态失败");
                }
            }
            catch (Exception ex)
            {
                logger.ErrorWithStacktrace("获取屏幕状态失败", ex);
                return new ExecutionResult(false, "获取屏幕状态失败");
            }

            logger.Information("升级完毕，设备已经重启成功");
            return new ExecutionResult(true, string.Empty);
        }

        /// <summary>
        /// 发送复位指令
        /// </summary>
        private async Task<ExecutionResult> SendResetCommandAsync()
        {
            RaiseLog(DeviceEventKind.FirmwareUpgrade, "发送复位指令");
            try
            {
                // A failed reset passes the command's message through. An exception gives a fixed
                // message instead.
                var result = await SendCommandAsync(ByteTable.Reset, writeTimeout, pollInterval, null);
                if (result.Succeed)
                {
                    return new ExecutionResult(true, string.Empty);
                }
                return new ExecutionResult(false, result.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorWithStacktrace("发送复位指令异常", ex);
                return new ExecutionResult(false, "发送复位指令失败");
            }
        }
    }
}
