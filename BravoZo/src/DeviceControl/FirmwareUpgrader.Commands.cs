/*
 * Sends HID command packets and runs the entry points that open a device and then start an upgrade
 * or burn. SendCommandAsync writes one packet, reads one reply and accepts the reply only when its
 * leading bytes match either the first two bytes sent or the bytes supplied by the caller.
 * QueryDevicePathAsync polls the HID device list until a path containing the given text appears or
 * the timeout passes. StartUpgradeAsync and StartBurnAsync share an open step that assigns the
 * hidDevice field used by SendCommandAsync. Both then report progress through touchSampleReceived.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DALRETIX.CodeKit.Utils;
using GARREREL.TouchDeviceTools.Core.HID;
using BravoZo.CSFiles;
using DeviceEvents;
using ScanBuffers;

namespace DeviceControl
{
    internal partial class FirmwareUpgrader
    {
        /// <summary>
        /// A write exception is caught, logged and returned as a failed result, but the read call
        /// is not wrapped. Every failure returns Succeed false with null data, and the message
        /// tells a write, receive or validation failure apart.
        /// </summary>
        private async Task<ExecutionResult<IEnumerable<byte>>> SendCommandAsync(IEnumerable<byte> sndBuf, TimeSpan writeTimeout, TimeSpan readTimeout, IEnumerable<byte> validateResponseDataBytes = null)
        {
            try
            {
                await hidDevice.WriteAsync(sndBuf.ToArray(), writeTimeout);
            }
            catch (Exception ex)
            {
                logger.ErrorWithStacktrace("[HidFirmwareUpgrader]  Exception is happened when sending packet", ex);
                return new ExecutionResult<IEnumerable<byte>>(false, "Write error", null);
            }

            ExecutionResult<byte[]> readResult = await hidDevice.ReadAsync(readTimeout);
            if (!readResult.Succeed)
            {
                return new ExecutionResult<IEnumerable<byte>>(false, "Data receive error", null);
            }

            // The reply is copied to a list so its length can be checked before validation. The
            // default check needs at least two bytes, so a shorter reply is rejected here.
            List<byte> response = readResult.Data.ToList();
            if (response.Count < 2)
            {
                logger.Error("[UsbHidFirmwareUpgrader] Data packet invalidate error:" + response.HexArrayToString(true) + " !");
                return new ExecutionResult<IEnumerable<byte>>(false, "Read error", null);
            }

            // With no validation bytes the reply must echo the command header. For example, a sent
            // packet starting 0x10 0x02 accepts a reply starting 0x10 0x02 and rejects one
            // starting 0x10 0x03. An empty validation sequence accepts any reply of two or more
            // bytes.
            if (validateResponseDataBytes == null)
            {
                // Use first two bytes field to validate.
                if (!response.Take(2).SequenceEqual(sndBuf.Take(2)))
                {
                    logger.Error("[UsbHidFirmwareUpgrader] Data packet invalidate error:" + response.HexArrayToString(true) + " !");
                    return new ExecutionResult<IEnumerable<byte>>(false, "Read error", null);
                }
            }
            else
            {
                // Use the given bytes to validate.
                if (!response.Take(validateResponseDataBytes.Count()).SequenceEqual(validateResponseDataBytes))
                {
                    // This is also reached when the reply is shorter than the given bytes, because
                    // Take then yields fewer bytes and SequenceEqual fails.
                    logger.Error("[UsbHidFirmwareUpgrader] Data packet invalidate error:" + response.HexArrayToString(true) + " !");
                    return new ExecutionResult<IEnumerable<byte>>(false, "Read error", null);
                }
            }

            // The data is the whole reply, including the leading bytes that were checked.
            return new ExecutionResult<IEnumerable<byte>>(true, string.Empty, response);
        }

        /// <summary>
        /// Matching is a case-insensitive substring test, and the first listed device that matches
        /// wins. A timeout returns Succeed false rather than throwing.
        /// </summary>
        private static async Task<ExecutionResult<string>> QueryDevicePathAsync(string devicePath, TimeSpan timeout)
        {
            // One token source stops both the timeout delay and the polling loop once either of
            // them finishes.
            CancellationTokenSource cancelSource = new CancellationTokenSource();
            Task delayTask = Task.Delay(timeout, cancelSource.Token);
            Task<string> searchTask = Task.Run(async () =>
            {
                devicePath = devicePath.ToLower();
                while (!cancelSource.IsCancellationRequested)
                {
                    // This list is only printed. The search below enumerates again, so a device
                    // that appears between the two calls is found even though it was not printed.
                    List<HIDDevicePath> pathList = HIDDeviceEnumerator.EnumerateDevicePath().ToList();
                    StringBuilder pathText = new StringBuilder();
                    pathText.AppendLine("[Search path]: " + devicePath);
                    pathText.AppendLine("***** Path List *****");
                    foreach (HIDDevicePath item in pathList)
                    {
                        pathText.AppendLine(item.Path.ToLower());
                    }

                    Console.WriteLine(pathText.ToString());
                    HIDDevicePath found = HIDDeviceEnumerator.EnumerateDevicePath().FirstOrDefault(path => path.Path.ToLower().Contains(devicePath));
                    if (found != null)
                    {
                        return found.Path;
                    }

                    // This waits 300 ms between scans. Cancellation ends the loop here or at the
                    // while check.
                    await Task.Delay(300, cancelSource.Token);
                }

                return null;
            });

            Task completedTask = await Task.WhenAny(new Task[]
            {
                delayTask,
                searchTask
            });
            // Cancel stops whichever task lost. For example, with a 5 s timeout and a device that
            // appears after 1 s, the search wins and the delay is cancelled.
            cancelSource.Cancel();
            if (completedTask == delayTask)
            {
                return new ExecutionResult<string>(false, string.Empty, null);
            }

            // A search that faulted, for example because enumeration threw, is raised as an
            // exception that wraps the task's exception instead of being returned as a failed
            // result.
            if (completedTask.Status != TaskStatus.RanToCompletion)
            {
                throw new Exception("技師訊息：裝置執行初始化過程異常，請通知韌體工程師！", completedTask.Exception);
            }

            return new ExecutionResult<string>(true, string.Empty, searchTask.Result);
        }

        /// <summary>
        /// Opens the device if it is not connected and runs the upgrade steps. The outcome is
        /// reported through connectionResultChanged; a failed open is reported through the
        /// completed event instead.
        /// </summary>
        public async Task StartUpgradeAsync()
        {
            // refreshRequested runs before Connected is read, on both the connected path and the
            // open path.
            refreshRequested?.Invoke();
            if (Connected)
            {
                RaiseLog(DeviceEventKind.FirmwareUpgrade, "[HidFirmwareUpgrader]   Upgrade device:" + GetDeviceName() + " !");
                touchSampleReceived?.Invoke(TouchSample.DeviceListOpen);
            }
            else
            {
                RaiseLog(DeviceEventKind.FirmwareUpgrade, "[HidFirmwareUpgrader]   Device connect request !");
                // The channel state is reset before a fresh open, so nothing from an earlier
                // session remains.
                SetState(new ChannelState());
                try
                {
                    hidDevice = HIDDevice.Open(GetDeviceName());
                }
                catch (Exception ex)
                {
                    logger.ErrorWithStacktrace("[HidFirmwareUpgrader] Target device : " + GetDeviceName() + " !", ex);
                    touchSampleReceived?.Invoke(TouchSample.DeviceConnectFailed);
                    completed?.Invoke(false);
                    return;
                }
                // The same DeviceListOpen sample is raised whether the device was already
                // connected or has just been opened.
                touchSampleReceived?.Invoke(TouchSample.DeviceListOpen);
            }

            try
            {
                // Exceptions from the steps are treated the same as a failed result, so the caller
                // always gets one UpgradeFail or UpgradeDone notification once the device is open.
                ExecutionResult upgradeResult = await RunUpgradeAsync();
                if (!upgradeResult.Succeed)
                {
                    logger.Error("[HidFirmwareUpgrader]  Upgrade failed !");
                    touchSampleReceived?.Invoke(TouchSample.UpgradeFail);
                    connectionResultChanged?.Invoke(false);
                    return;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorWithStacktrace("[HidFirmwareUpgrader]  Upgrade failed !", ex);
                touchSampleReceived?.Invoke(TouchSample.UpgradeFail);
                connectionResultChanged?.Invoke(false);
                return;
            }

            // Reached only when RunUpgradeAsync returned a successful result without throwing.
            touchSampleReceived?.Invoke(TouchSample.UpgradeDone);
            connectionResultChanged?.Invoke(true);
        }

        /// <summary>
        /// Same open sequence as StartUpgradeAsync, but runs BurnAsync and reports the result
        /// through the completed event. Exceptions from the command are not caught here.
        /// </summary>
        public async Task StartBurnAsync()
        {
            refreshRequested?.Invoke();
            if (Connected)
            {
                RaiseLog(DeviceEventKind.FirmwareUpgrade, "[HidFirmwareUpgrader]   Upgrade device:" + GetDeviceName() + " !");
                touchSampleReceived?.Invoke(TouchSample.DeviceListOpen);
            }
            else
            {
                RaiseLog(DeviceEventKind.FirmwareUpgrade, "[HidFirmwareUpgrader]   Device connect request !");
                SetState(new ChannelState());
                try
                {
                    // A successful open replaces hidDevice, which the command methods use
                    // afterwards.
                    hidDevice = HIDDevice.Open(GetDeviceName());
                }
                catch (Exception ex)
                {
                    logger.ErrorWithStacktrace("[HidFirmwareUpgrader] Target device : " + GetDeviceName() + " !", ex);
                    touchSampleReceived?.Invoke(TouchSample.DeviceConnectFailed);
                    completed?.Invoke(false);
                    return;
                }
                touchSampleReceived?.Invoke(TouchSample.DeviceListOpen);
            }

            // Burn outcomes use the HdanUpgradeFail and HdanUpgradeDone samples rather than the
            // UpgradeFail and UpgradeDone samples used by StartUpgradeAsync.
            ExecutionResult upgradeResult = await BurnAsync();
            if (!upgradeResult.Succeed)
            {
                logger.Error("[HidFirmwareUpgrader]  Upgrade failed !");
                touchSampleReceived?.Invoke(TouchSample.HdanUpgradeFail);
                completed?.Invoke(false);
                return;
            }
            // Unlike StartUpgradeAsync, success is reported through completed(true), the same
            // event that reports a failed open.
            logger.Information("[HidFirmwareUpgrader]  Upgrade success !");
            touchSampleReceived?.Invoke(TouchSample.HdanUpgradeDone);
            completed?.Invoke(true);
        }
    }
}
