/*
 * Manages a HID touch device's connection and notifications. The subscription methods add or
 * remove handlers on shared delegate fields without locks. The constructor seeds buffers, lists
 * and protocol constants. The connect methods open the device, wait until it reports open, and
 * write a short start frame. A background read loop pulls frames with a short timeout and passes
 * frames whose first two bytes are 6 and 27 to the report handler, which copies numbered chunks
 * into a shared report buffer in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DALRETIX.CodeKit.Utils;
using HIDTouchDevice;
using GARREREL.TouchDeviceTools.Core.HID;
using BravoZo;
using BravoZo.CSFiles;

namespace DeviceControl
{
    internal partial class FirmwareUpgrader
    {
        /// <summary>
        /// Uses a compare-and-swap loop: it builds a new invocation list from a snapshot and
        /// publishes it only if the field still holds that snapshot. If another thread changed the
        /// field in between, CompareExchange returns the newer value and the loop retries on it, so
        /// concurrent add and remove calls never overwrite each other's changes. Removing a handler
        /// that is not subscribed leaves the list unchanged.
        /// </summary>
        public void RemoveRunResultChanged(Action<bool?> handler)
        {
            Action<bool?> current = runResultChanged;
            Action<bool?> previous;
            do
            {
                previous = current;
                Action<bool?> updated = (Action<bool?>)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref runResultChanged, updated, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Same retry pattern as the removal above, but Delegate.Combine appends the handler.
        /// Adding the same handler twice subscribes it twice, and each invocation then calls it
        /// twice.
        /// </summary>
        public void AddChipPlatformChanged(Action<ChipPlatform?> handler)
        {
            Action<ChipPlatform?> current = chipPlatformChanged;
            Action<ChipPlatform?> previous;
            do
            {
                previous = current;
                Action<ChipPlatform?> updated = (Action<ChipPlatform?>)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref chipPlatformChanged, updated, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Delegate.Remove drops the last matching occurrence, so a handler added twice needs two
        /// removals.
        /// </summary>
        public void RemoveChipPlatformChanged(Action<ChipPlatform?> handler)
        {
            Action<ChipPlatform?> current = chipPlatformChanged;
            Action<ChipPlatform?> previous;
            do
            {
                previous = current;
                Action<ChipPlatform?> updated = (Action<ChipPlatform?>)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref chipPlatformChanged, updated, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Same lock-free add pattern applied to the log message delegate.
        /// </summary>
        public void AddLogMessageReceived(Action<string> handler)
        {
            Action<string> current = logMessageReceived;
            Action<string> previous;
            do
            {
                previous = current;
                Action<string> updated = (Action<string>)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref logMessageReceived, updated, previous);
            }
            while (current != previous);
        }

        public void RemoveLogMessageReceived(Action<string> handler)
        {
            Action<string> current = logMessageReceived;
            Action<string> previous;
            do
            {
                previous = current;
                Action<string> updated = (Action<string>)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref logMessageReceived, updated, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Same lock-free add pattern applied to the error delegate.
        /// </summary>
        public void AddErrorReceived(Action<string> handler)
        {
            Action<string> current = errorReceived;
            Action<string> previous;
            do
            {
                previous = current;
                Action<string> updated = (Action<string>)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref errorReceived, updated, previous);
            }
            while (current != previous);
        }

        public void RemoveErrorReceived(Action<string> handler)
        {
            Action<string> current = errorReceived;
            Action<string> previous;
            do
            {
                previous = current;
                Action<string> updated = (Action<string>)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref errorReceived, updated, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Same lock-free add pattern applied to the pen status delegate.
        /// </summary>
        public void AddPenStatusChanged(Action<PressureSensitivePenStatusEnum?> handler)
        {
            Action<PressureSensitivePenStatusEnum?> current = onPenStatusChanged;
            Action<PressureSensitivePenStatusEnum?> previous;
            do
            {
                previous = current;
                Action<PressureSensitivePenStatusEnum?> updated = (Action<PressureSensitivePenStatusEnum?>)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref onPenStatusChanged, updated, previous);
            }
            while (current != previous);
        }

        public void RemovePenStatusChanged(Action<PressureSensitivePenStatusEnum?> handler)
        {
            Action<PressureSensitivePenStatusEnum?> current = onPenStatusChanged;
            Action<PressureSensitivePenStatusEnum?> previous;
            do
            {
                previous = current;
                Action<PressureSensitivePenStatusEnum?> updated = (Action<PressureSensitivePenStatusEnum?>)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref onPenStatusChanged, updated, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Fields are given their starting values first. SetState and RegisterReadHandlers run
        /// last, once every field listed here has been assigned.
        /// </summary>
        public FirmwareUpgrader(string deviceName)
        {
            headerLimit = 50;
            receiveBuffer = new byte[5000];
            reportLength = 59;
            xMiddleWeakTubes = new List<int>();
            xLeftWeakTubes = new List<int>();
            xRightWeakTubes = new List<int>();
            yMiddleWeakTubes = new List<int>();
            yLeftWeakTubes = new List<int>();
            yRightWeakTubes = new List<int>();
            brokenTubThreshold = 40;
            restartTimeout = TimeSpan.FromSeconds(15.0);
            readHandlers = new List<HIDDeviceAsyncReadHandler>();
            writeTimeout = TimeSpan.FromSeconds(1.0);
            pollInterval = TimeSpan.FromSeconds(1.0);
            lastSequence = -1;
            headerByte = 226;
            footerByte = 226;
            commandCode = 230;
            statusCode = 224;
            flags = 229;
            sequenceNumber = 225;
            checksum = 228;
            protocolVersion = 231;
            touchCount = 16;
            penState = 6;
            minX = 60;
            packetLength = 64;
            // Both frame buffers are allocated at 64 bytes, the same value given to packetLength.
            frameBuffer = new byte[64];
            frameBufferBackup = new byte[64];
            xTubeCount = 22;
            yTubeCount = 19;
            logBuilder = new System.Text.StringBuilder();
            responseBuilder = new System.Text.StringBuilder();
            weakSignals = new List<int>();
            jitterCallCount = 120;
            highestSignals = new int[500];
            lowestSignals = new int[500];
            flag = false;
            syncLock = new object();
            SetState(new ScanBuffers.ChannelState());
            RegisterReadHandlers();
        }

        public async Task<bool> ReconnectAsync(int retryCount = 3, int retryInterval = 1000)
        {
            // The device is opened at the path last set, up to retryCount times, retryInterval ms apart.
            for (int attempt = 0; attempt < retryCount; attempt++)
            {
                try
                {
                    // Each attempt first stops the monitor and closes the previous handle. The
                    // null-conditional lets the first connect run when no handle exists yet.
                    await StopMonitorAsync();
                    hidDevice?.Close();
                    hidDevice = HIDDevice.Open(GetDeviceName());
                    StartReadLoop();
                    // The first success ends the retries. A failed attempt is logged and then
                    // waited out before the next one, including after the last attempt.
                    break;
                }
                catch (Exception ex)
                {
                    LogException(DeviceEvents.DeviceEventKind.DeviceScan, GetDeviceName(), ex);
                    await Task.Delay(retryInterval);
                }
            }
            // Polls each millisecond on a separate task until the handle reports open, so the
            // caller's thread is not blocked while waiting.
            await Task.Factory.StartNew(delegate
            {
                while (!hidDevice.IsOpen)
                {
                    Thread.Sleep(1);
                }
            });
            logger.Verbose(StringResources.StringTable.Decode(42874));
            // The bool returned by Write is raised through connectionResultChanged and returned to
            // the caller. startupRequested fires only when it is true.
            bool written = hidDevice.Write(new byte[2] { 6, 24 }, TimeSpan.FromMilliseconds(300.0));
            logger.Verbose(written ? StringResources.StringTable.Decode(42896) : StringResources.StringTable.Decode(42845));
            connectionResultChanged?.Invoke(written);
            if (written)
            {
                startupRequested?.Invoke();
            }
            return written;
        }

        /// <summary>
        /// Unlike ReconnectAsync, this opens nothing and ignores the write result. It relies on
        /// hidDevice already being assigned.
        /// </summary>
        public async Task StartAsync()
        {
            await Task.Factory.StartNew(delegate
            {
                while (!hidDevice.IsOpen)
                {
                    Thread.Sleep(1);
                }
            });
            logger.Verbose(StringResources.StringTable.Decode(42871));
            hidDevice.Write(new byte[2] { 6, 24 }, TimeSpan.FromMilliseconds(300.0));
        }

        /// <summary>
        /// Probes the link with a one-byte write. Only an exception counts as disconnected, since
        /// the bool that Write returns is not checked here.
        /// </summary>
        public bool IsConnected()
        {
            try
            {
                hidDevice.Write(new byte[1] { 6 }, TimeSpan.FromMilliseconds(300.0));
            }
            catch (Exception ex)
            {
                LogException(DeviceEvents.DeviceEventKind.DeviceScan, StringResources.StringTable.Decode(42894), ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Disconnects first, then records a status message and clears the X middle weak tube list
        /// before StopTest runs.
        /// </summary>
        public async Task StopAsync()
        {
            logger.Verbose(StringResources.StringTable.Decode(42951));
            await DisconnectAsync();
            SetLastMessage(StringResources.StringTable.Decode(43011));
            GetXMiddleWeakTubes().Clear();
            StopTest();
        }

        /// <summary>
        /// Wraps the blocking read loop in Task.Run so callers can await it. The token travels as
        /// object and is unboxed inside the loop.
        /// </summary>
        private async Task ReadTubeStreamAsync(object token)
        {
            logger.Verbose(StringResources.StringTable.Decode(42988));
            await Task.Run(delegate
            {
                ReadTubeStream(token);
            });
        }

        private void ReadTubeStream(object state)
        {
            logger.Verbose(StringResources.StringTable.Decode(42916));
            // The cast throws if state is not a boxed CancellationToken.
            CancellationToken cancellationToken = (CancellationToken)state;
            TimeSpan readTimeout = TimeSpan.FromMilliseconds(100.0);
            int failedReads = 0;
            // failedReads counts consecutive failed reads, and any success resets it to 0. With
            // the 100 ms timeout, the 21st straight failure, about 2.1 seconds without data, ends
            // the loop, as does cancellation.
            while (!cancellationToken.IsCancellationRequested && failedReads <= 20)
            {
                ExecutionResult<byte[]> executionResult = hidDevice.Read(readTimeout);
                if (executionResult.Succeed)
                {
                    failedReads = 0;
                }
                else
                {
                    failedReads++;
                    // Skips frame parsing, since the read produced no data to use.
                    continue;
                }
                byte[] frame = executionResult.Data.ToArray();
                // Frames that do not start with bytes 6 and 27 are dropped without notice.
                if (frame[0] == 6 && frame[1] == 27)
                {
                    HandleReport(frame);
                }
            }
            logger.Debug(StringResources.StringTable.Decode(42936));
        }

        /// <summary>
        /// Runs the keep-alive sender on a pool thread so that awaiting callers are not blocked by
        /// it.
        /// </summary>
        private async Task RunKeepAliveAsync(object token)
        {
            logger.Verbose(StringResources.StringTable.Decode(42949));
            await Task.Run(delegate
            {
                SendKeepAliveAsync(token);
            });
        }

        /// <summary>
        /// Reads byte 2 as the report type, byte 3 as the chunk number and byte 4 as the payload
        /// length, with the payload starting at byte 5. expectedSequence is a field, so assembly
        /// progress carries across calls.
        /// </summary>
        private void HandleReport(byte[] report)
        {
            int index = 0;
            int reportType = -1;
            int sequence = 0;
            int chunkTotal = 0;
            int payloadLength = -1;
            reportType = report[2];
            sequence = report[3];
            payloadLength = report[4];
            if (reportType == 0)
            {
                // The chunk total is computed only for type 0. For any other type chunkTotal stays
                // 0, so the check below always fails and the report is discarded. For example, with
                // XMiddleTubes 10, XSideTubes 4, YMiddleTubes 3 and YSideTubes 2, the total is
                // 10 + 2*4 + 3 + 2*2 = 25 chunks.
                chunkTotal = GetState().XMiddleTubes + 2 * GetState().XSideTubes + GetState().YMiddleTubes + 2 * GetState().YSideTubes;
            }
            // A chunk numbered 0 restarts assembly, so a new scan can begin even after a chunk was
            // lost partway through the previous one.
            if (sequence == 0)
            {
                expectedSequence = 0;
            }
            // A chunk is accepted only when it is the next expected one and lies inside the total.
            // A repeated or skipped chunk is ignored, and every later chunk is then rejected until
            // a chunk numbered 0 arrives.
            if (expectedSequence == sequence && sequence < chunkTotal && chunkTotal > 0)
            {
                for (index = 0; index < payloadLength; index++)
                {
                    if (reportType == 0)
                    {
                        // Each chunk lands at offset sequence * GetTouchPointCount(). For example,
                        // with a count of 16, chunk 3 fills the buffer from position 48 onward
                        // with payloadLength bytes, taken from report byte 5 on.
                        GetReportBuffer()[index + sequence * GetTouchPointCount()] = report[5 + index];
                    }
                }
                // Advances only after the chunk has been copied, so the next call expects the
                // following chunk number.
                expectedSequence++;
            }
        }
    }
}
