/*
 * Turns device responses into state for the upgrader. A handler table pairs response byte prefixes
 * with methods that check the payload length, then store results through setters, complete pending
 * tasks such as the firmware-version and mode requests, or raise events. A background probe starts
 * only when the device checks pass, and a continuation clears its busy flag when it ends. The read
 * loop gets a fresh cancellation source each time it starts. Recording, log helpers, device-type
 * checks on the device path, time-of-day stopwatch helpers and page counting use the same partial
 * class state.
 */
#region using

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using DeviceEvents;
using DeviceTables;
using DALRETIX.CodeKit.Utils;
using BravoZo;
using BravoZo.CSFiles;
using Serilog;

#endregion

namespace DeviceControl
{
    internal partial class FirmwareUpgrader
    {
        /// <summary>
        /// Returns an already completed task in every path, so awaiting this method does not wait
        /// for the probe. The probe runs on the thread pool, and ClearBusyFlag runs after it
        /// whether it finished, faulted or was cancelled.
        /// </summary>
        public Task ProbePenAsync()
        {
            // Probing is skipped unless device state exists, the device is type two, no scan is
            // running and no transfer is in progress.
            if (GetState() == null || !IsTypeTwoDevice() || IsScanning() || IsTransmitting()) return Task.CompletedTask;

            // A call made while IsProbing is true does nothing and does not queue a second probe.
            if (IsProbing) return Task.CompletedTask;
            Task.Run(() => RunProbeAsync()).ContinueWith(ClearBusyFlag);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Only acts while a probe is running. It releases anything waiting on the firmware-version
        /// task or on the response cancellation token.
        /// </summary>
        private void CancelPendingProbe()
        {
            if (IsProbing)
            {
                // TrySetCanceled is used because the firmware-version handler may already have
                // completed this task.
                getFirmwareVersionTask?.TrySetCanceled();
                ResponseCancellation?.Cancel();
            }
        }

        public void StartRecording()
        {
            // The recorder is created on the first start and reused by later starts. Its output
            // path is made absolute from a table string.
            if (Recorder == null)
                Recorder = new HIDTouchDevice.NGDataRecorder(Path.GetFullPath(StringResources.StringTable.Decode(43244)));
            Recorder.Start();

            RecordingStarted?.Invoke();
        }

        public void StopRecording()
        {
            // Checking both conditions keeps RecordingStopped from firing for a recorder that was
            // never created or is not recording.
            if (Recorder != null && Recorder.Recording)
            {
                Recorder.Stop();
                RecordingStopped?.Invoke();
            }
        }

        private void StartReadLoop()
        {
            // A second start while the monitor runs is ignored.
            if (MonitorRunning) return;

            // A new source is made on each start, so a Cancel already issued on an earlier source
            // cannot stop the new loop.
            ReadCancellation = new CancellationTokenSource();
            // LongRunning hints to the scheduler that the loop should get its own thread rather
            // than hold a thread-pool worker.
            Task.Factory.StartNew(ReadLoop, ReadCancellation.Token, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Each handler is chosen by the leading bytes of a response. The first two entries use
        /// literal prefixes and the rest take theirs from ByteTable.
        /// </summary>
        private void RegisterReadHandlers()
        {
            readHandlers.Add(new HIDDeviceAsyncReadHandler(new byte[] { 6, 0xAB }, HandleChipPlatform));
            readHandlers.Add(new HIDDeviceAsyncReadHandler(new byte[] { 6, 0xAC }, HandleModel));
            readHandlers.Add(new HIDDeviceAsyncReadHandler(ByteTable.FirmwareVersionQuery, HandleFirmwareVersion));
            readHandlers.Add(new HIDDeviceAsyncReadHandler(ByteTable.TouchModeQuery, HandleTouchMode));
            readHandlers.Add(new HIDDeviceAsyncReadHandler(ByteTable.ReadyQuery, HandleReady));
            readHandlers.Add(new HIDDeviceAsyncReadHandler(ByteTable.KTProtect2Query, OnKTProtect2Response));
            readHandlers.Add(new HIDDeviceAsyncReadHandler(ByteTable.TouchOn, HandlePenSignal));
            readHandlers.Add(new HIDDeviceAsyncReadHandler(ByteTable.TouchOff, HandleTouchInactive));
            readHandlers.Add(new HIDDeviceAsyncReadHandler(ByteTable.SerialNumberQuery, HandleSerialNumber));
            readHandlers.Add(new HIDDeviceAsyncReadHandler(ByteTable.PenStatusQuery, HandlePenStatus));
        }

        private void HandleChipPlatform(IEnumerable<byte> e)
        {
            var x = e.ToList();

            #region return: 校验字节数量是否正常
            if (x.Count < 3)
                return;
            #endregion

            // A value of 1 at byte 2 selects MSC. Every other value, 0 included, selects HID.
            var res = x[2] == 1 ? HIDTouchDevice.ChipPlatform.PLATFORM_MSC : HIDTouchDevice.ChipPlatform.PLATFORM_HID;
            SetChipPlatform(res);

            logger.Information(string.Format(StringResources.StringTable.Decode(43272), GetChipPlatform()));
        }

        private void HandleModel(IEnumerable<byte> e)
        {
            var x = e.ToList();
            #region return: 校验字节数量是否正常
            if (x.Count < 4)
                return;
            #endregion

            // Byte 3 is passed to the format before byte 2. For the response 6, 0xAC, 5, 2 the
            // format receives 2 and then 5.
            SetModelName(string.Format(StringResources.StringTable.Decode(43316), x[3], x[2]));
            logger.Information(StringResources.StringTable.Decode(43338) + GetModelName());
        }

        private void HandleFirmwareVersion(IEnumerable<byte> e)
        {
            #region return: 校验字节数量是否正常
            var x = e.ToList();
            // At least 12 bytes are required, although only indices 7 to 10 are read.
            if (x.Count < 12)
                return;
            #endregion
            var builder = new StringBuilder();
            // A zero at byte 7 is left out, and a nonzero one is written straight before byte 8
            // with no separator. Bytes 0, 3, 1, 4 give 3, separator, 1, separator, 4, while 1, 3,
            // 1, 4 give 13, separator, 1, separator, 4.
            if (x[7] != 0)
                builder.Append(x[7]);
            builder.Append(x[8]);
            builder.Append(StringResources.StringTable.Decode(1700));
            builder.Append(x[9]);
            builder.Append(StringResources.StringTable.Decode(1700));
            builder.Append(x[10]);
            string version = builder.ToString();
            logger.Information(StringResources.StringTable.Decode(43396) + version);
            // TrySetResult does nothing if the task was already cancelled or completed, so a late
            // or repeated response is ignored.
            getFirmwareVersionTask?.TrySetResult(version);
        }

        /// <summary>
        /// 处理返回了当前触控器驱动模式的回应
        /// </summary>
        /// <param name="e"></param>
        private void HandleTouchMode(IEnumerable<byte> e)
        {
            #region return: 校验字节数量是否正常
            var x = e.ToList();
            if (x.Count < 3)
                return;
            #endregion

            // Only 234 and 235 select the pen modes. Any other byte is reported and returned as
            // MultiTouch.
            if (x[2] == 234)
            {
                logger.Information(string.Format(StringResources.StringTable.Decode(43438), HIDTouchDevice.TouchMode.PEN_2_0));
                // Because ModeRequest is read inside syncLock, the null check and the completion
                // see the same instance, provided code that replaces the field takes the same
                // lock.
                lock (syncLock)
                {
                    ModeRequest?.TrySetResult(HIDTouchDevice.TouchMode.PEN_2_0);
                }
            }

            else if (x[2] == 235)
            {
                logger.Information(string.Format(StringResources.StringTable.Decode(43438), HIDTouchDevice.TouchMode.PEN_Plus_2_0));
                lock (syncLock)
                {
                    ModeRequest?.TrySetResult(HIDTouchDevice.TouchMode.PEN_Plus_2_0);
                }
            }
            else
            {
                logger.Information(string.Format(StringResources.StringTable.Decode(43438), HIDTouchDevice.TouchMode.MultiTouch));
                lock (syncLock)
                {
                    ModeRequest?.TrySetResult(HIDTouchDevice.TouchMode.MultiTouch);
                }
            }

        }

        private void HandleReady(IEnumerable<byte> e)
        {
            #region return: 校验字节数量是否正常
            var x = e.ToList();
            if (x.Count < 3)
                return;
            #endregion
            // Only 1 sets the ready flag. Any other value clears it.
            if (x[2] == 1)
            {
                logger.Information(StringResources.StringTable.Decode(43482));
                SetReady(true);
            }
            else
            {
                logger.Information(StringResources.StringTable.Decode(43530));
                SetReady(false);
            }
        }

        private void HandlePenSignal(IEnumerable<byte> e)
        {
            #region return: 校验字节数量是否正常
            var x = e.ToList();
            if (x.Count < 3)
                return;
            #endregion
            // 1 only sets the touch-active state; every other value is forwarded to
            // signalValueChanged as an int and leaves the state unchanged.
            if (x[2] == 0x01)
            {
                SetTouchActive(true);
            }
            else
            {
                signalValueChanged?.Invoke(x[2]);
            }
        }

        private void HandleTouchInactive(IEnumerable<byte> e)
        {
            #region return: 校验字节数量是否正常
            var x = e.ToList();
            if (x.Count < 3)
                return;
            #endregion
            // Only 1 clears the touch-active state. Other values are ignored, whereas
            // HandlePenSignal forwards them.
            if (x[2] == 0x01)
            {
                SetTouchActive(false);
            }
        }

        private void HandleSerialNumber(IEnumerable<byte> e)
        {
            #region return: 校验字节数量是否正常
            var x = e.ToList();
            // A short response is logged as hex before it is dropped, while the earlier handlers
            // drop short responses without logging.
            if (x.Count < 5)
            {
                logger.Error(StringResources.StringTable.Decode(43580) + DataFormatUtils.HexArrayToString(x, true, false, StringResources.StringTable.Decode(1806)) + StringResources.StringTable.Decode(43636));
                return;
            }
            #endregion
            // Built from bytes 2 to 4 and stored as the serial number.
            string serialNumber = string.Format(StringResources.StringTable.Decode(43642), x[2], x[3], x[4]);
            logger.Information(StringResources.StringTable.Decode(43668) + serialNumber + StringResources.StringTable.Decode(43714));
            SetSerialNumber(serialNumber);
        }

        private void HandlePenStatus(IEnumerable<byte> e)
        {
            #region return: 校验字节数量是否正常
            var x = e.ToList();
            if (x.Count < 3)
            {
                logger.Error(StringResources.StringTable.Decode(43720) + DataFormatUtils.HexArrayToString(x, true, false, StringResources.StringTable.Decode(1806)) + StringResources.StringTable.Decode(43636));
                return;
            }
            #endregion
            // Values 1 to 4 map to pen states. Anything else is logged and returns before the
            // status log line, so the stored status is left unchanged.
            switch (x[2])
            {
                case 0x01:
                    SetPenStatus(PressureSensitivePenStatusEnum.Connected);//已连接
                    break;
                case 0x02:
                    SetPenStatus(PressureSensitivePenStatusEnum.Shutdown);//关机
                    break;
                case 0x03:
                    SetPenStatus(PressureSensitivePenStatusEnum.Disconnected);//未连接
                    break;
                case 0x04:
                    SetPenStatus(PressureSensitivePenStatusEnum.Paring);//Paring
                    break;
                default:
                    logger.Error(StringResources.StringTable.Decode(43772) + DataFormatUtils.HexArrayToString(x, true, false, StringResources.StringTable.Decode(1806)) + StringResources.StringTable.Decode(43636));
                    return;
            }
            logger.Information(string.Format(StringResources.StringTable.Decode(43816), GetPenStatus()));
        }

        /// <summary>
        /// Polls every 10 ms until the thread ends. A null thread returns at once, and a thread
        /// that never ends blocks the caller indefinitely.
        /// </summary>
        private void WaitForThreadExit(Thread thread)
        {
            while (thread != null && thread.IsAlive)
            {
                Thread.Sleep(10);
            }
        }

        public bool IsTypeOneDevice()
        {
            try
            {
                // The device path is matched against a table pattern, and the prefix of the
                // matched text decides the type. A null state throws inside the try, so the method
                // logs the error and returns false.
                if (Regex.Match(GetState().DevicePath, StringResources.StringTable.Decode(300)).Value.StartsWith(StringResources.StringTable.Decode(43866)))
                    return true;
            }
            catch (Exception ex)
            {
                // GetState() is called again here and may still be null.
                DetectionLauncher.Startup.LogError(ex, StringResources.StringTable.Decode(43872) + GetState()?.DevicePath + StringResources.StringTable.Decode(43892));
            }
            return false;
        }

        public bool IsTypeTwoDevice()
        {
            try
            {
                // Follows the same steps as IsTypeOneDevice but compares against a different
                // prefix.
                if (Regex.Match(GetState().DevicePath, StringResources.StringTable.Decode(300)).Value.StartsWith(StringResources.StringTable.Decode(43904)))
                    return true;
            }
            catch (Exception ex)
            {
                DetectionLauncher.Startup.LogError(ex, StringResources.StringTable.Decode(43872) + GetState()?.DevicePath + StringResources.StringTable.Decode(43892));
            }
            return false;
        }

        private bool IsNotPlaceholder(string value)
        {
            // Equals is called on value, so a null argument throws rather than returning a result.
            return !value.Equals(StringResources.StringTable.Decode(43910));
        }

        /// <summary>
        /// 从 00:00 开始计算的时间戳
        /// </summary>
        /// <returns></returns>
        private int GetMillisecondsOfDay()
        {
            var now = DateTime.Now;
            // Gives milliseconds since local midnight, from 0 to 86,399,999. For example,
            // 01:02:03.004 gives ((62*60+3)*1000)+4 = 3,723,004.
            return (((now.Hour * 60 + now.Minute) * 60 + now.Second) * 1000) + now.Millisecond;
        }

        /// <summary>
        /// 获取当前时间与指定时间的时差
        /// </summary>
        /// <param name="unixTime"></param>
        /// <returns></returns>
        private int ElapsedMsSince(int unixTime)
        {
            // A negative mark returns 0 instead of an elapsed time.
            if (0 > unixTime)
                return 0;
            // A mark taken before midnight and read after it is ahead of the clock, so a day is
            // added back.
            int elapsed = GetMillisecondsOfDay() - unixTime;
            // A mark of 86,399,000 read at 500 gives -86,398,500, and adding 86,400,000 yields
            // 1,500.
            return elapsed < 0 ? elapsed + 86400000 : elapsed;
        }

        /// <summary>
        /// 获取当前时间与指定时间的时差
        /// </summary>
        /// <param name="timeSaveInUnixMs"></param>
        /// <returns></returns>
        private int ElapsedMsSinceMark(int timeSaveInUnixMs)
        {
            if (0 > timeSaveInUnixMs)
                return 0;

            // Uses the same wraparound, so spans of a day or more cannot be told apart: 25 hours
            // reads as 1 hour.
            int elapsed = GetMillisecondsOfDay() - timeSaveInUnixMs;
            return elapsed < 0 ? elapsed + 86400000 : elapsed;
        }

        private void UpdatePageCount()
        {
            // Rounds DataLength up to whole 56-byte pages. For example, 112 gives 2, 113 gives 3
            // and 0 gives 0.
            if(DataLength % 56 != 0)
            {
                PageCount = DataLength / 56 + 1;
            }
            else
            {
                PageCount = DataLength / 56;
            }
        }

        private void RaiseLog(DeviceEventKind socketType, string infoStr)
        {
            // Puts the kind name and a table separator before the text. Nothing is sent when no
            // sink is attached.
            LogSink?.Invoke(socketType.ToString() + StringResources.StringTable.Decode(2702) + infoStr);
        }

        private void LogException(DeviceEventKind socketType, string infoStr, Exception error)
        {
            var messageBuilder = new StringBuilder();
            // Kind, source, message and stack trace are gathered into one multi-line string, so
            // the sink receives the whole report in a single call.
            messageBuilder.AppendLine(socketType.ToString() + StringResources.StringTable.Decode(43924) + infoStr);
            messageBuilder.AppendLine(StringResources.StringTable.Decode(39378) + error.Source);
            messageBuilder.AppendLine(StringResources.StringTable.Decode(39420) + error.Message);
            messageBuilder.AppendLine(StringResources.StringTable.Decode(39464) + error.StackTrace);
            messageBuilder.AppendLine(StringResources.StringTable.Decode(43936));
            LogSink?.Invoke(messageBuilder.ToString());
        }

        private void ScanBuffer(byte[] bytes)
        {
            for (int i = 0; i < bytes.Length; i++)
            {
            }
        }

        public void OnIdle()
        {
        }

        static FirmwareUpgrader()
        {
            // The logger is static, so every instance shares one logger tagged with this class as
            // its source context.
            logger = Log.ForContext<FirmwareUpgrader>();
        }

        /// <summary>
        /// Serves as the probe continuation. It sets IsProbing to false and returns false, however
        /// the task ended.
        /// </summary>
        private bool ClearBusyFlag(Task task)
        {
            return IsProbing = false;
        }
    }
}
