/*
 * Manages the HID link used for firmware transfer. Connecting stops the monitor, starts background
 * readers and a keep-alive task with a fresh cancellation token, and sets the scanning flag.
 * Disconnecting sends a stop command, cancels that token and restarts the read loop. The transmit
 * methods store a frame in shared fields, stop the monitor, run the upgrade or burn routine on the
 * thread pool, and restore the read loop in a finally block. The scanning and transmitting flags
 * gate these paths: connect does nothing more when already scanning, disconnect acts only while
 * scanning, and a second transmit is refused while one runs.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Serilog;

using DALRETIX.CodeKit.Utils;
using BravoZo.CSFiles;
using DeviceTables;
using StringResources;

namespace DeviceControl
{
    internal partial class FirmwareUpgrader
    {
        /// <summary>
        /// 连接设备
        /// </summary>
        public async Task<ExecutionResult> ConnectAsync()
        {

            // Already scanning counts as connected, so a repeated call reports success without
            // restarting anything.
            if (IsScanning())
            {
                return new ExecutionResult(true, String.Empty);
            }

            await StopMonitorAsync();

            // Each connect gets a new source, and the tasks below are started with its token, so
            // the single Cancel in the catch or in DisconnectAsync applies to all of them.
            connectCancellation = new CancellationTokenSource();

            try
            {

                // This reader starts before the start command is written. The task returned by
                // StartNew is not awaited, so connect goes on without waiting for the reader.
                Task.Factory.StartNew<Task>(ReadTubeStreamAsync, connectCancellation.Token, TaskCreationOptions.LongRunning);

                await hidDevice.WriteAsync(ByteTable.StartTubeStream, writeTimeout);

                // Started only after the first write succeeds; if that write throws, this reader
                // and the keep-alive sender never start.
                Task.Factory.StartNew(ReadTubeStream, connectCancellation.Token, TaskCreationOptions.LongRunning);

                Task.Factory.StartNew<Task>(RunKeepAliveAsync, connectCancellation.Token, TaskCreationOptions.LongRunning);


                // The scanning flag is set only after every step above succeeds, so a failed
                // connect leaves it false and a later call retries.
                SetScanning(true);
                resetRequested?.Invoke();

                return new ExecutionResult(true, String.Empty);

            }
            catch (Exception e)
            {
                logger.ErrorWithStacktrace(StringTable.Decode(47332), e);

                // Cancels the token given to any task already started, then returns to the normal
                // read loop before reporting failure with the same message that was logged.
                connectCancellation.Cancel();
                StartReadLoop();

                return new ExecutionResult(false, StringTable.Decode(47332));

            }

        }

        /// <summary>
        /// 断开设备
        /// </summary>
        public async Task DisconnectAsync()
        {

            if (IsScanning())
            {
                try
                {
                    try
                    {
                        // A failed stop command is ignored so teardown still cancels the tasks and
                        // clears the link state.
                        await hidDevice.WriteAsync(ByteTable.StopTubeStream, writeTimeout);
                    }
                    catch
                    {

                    }

                    connectCancellation.Cancel();

                    // Waits 200 ms after cancelling before the link state is cleared. Loops such
                    // as PollAsync check cancellation only between their delays.
                    await Task.Delay(200);

                    SetLinkState(null);
                }
                finally
                {
                    // Runs even if clearing the link state throws, so the flag, the disconnect
                    // event and the read loop are restored in every case.
                    SetScanning(false);
                    DeviceDisconnected?.Invoke();
                    StartReadLoop();
                }
            }

        }

        /// <summary>
        /// 发送报活数据(控制卡)
        /// </summary>
        /// <param name="_token"></param>
        /// <returns></returns>
        private async Task SendKeepAliveAsync(object _token)
        {

            logger.Verbose(StringTable.Decode(47368));

            // The state object must be a boxed CancellationToken, or the cast throws.
            var token = (CancellationToken)_token;

            // Counts failures in a row, and any success resets it. Twenty failures in a row keep
            // the loop running, and the twenty-first ends it.
            int errorTimes = 0;

            while (!token.IsCancellationRequested && (errorTimes <= 20))
            {
                try
                {
                    hidDevice.Write(ByteTable.KeepAlive, writeTimeout);

                    errorTimes = 0;
                }
                catch
                {
                    errorTimes++;
                }

                // Waits the report rate between sends whether the write succeeded or not.
                await Task.Delay(GetReportRate());
            }

        }

        /// <summary>
        /// 循环处理设备信号
        /// </summary>
        /// <param name="_token"></param>
        /// <returns></returns>
        private async Task PollAsync(object _token)
        {

            logger.Verbose(StringTable.Decode(47386));

            var token = (CancellationToken)_token;

            while (!token.IsCancellationRequested)
            {
                try
                {

                    // Exceptions are swallowed so one bad cycle does not end the loop. It repeats
                    // every 100 ms until cancelled.
                    ProcessTubeSignals();

                }
                catch
                {

                }

                await Task.Delay(100);
            }

        }

        /// <summary>
        /// 在指定时间内读取设备回报的帧头
        /// </summary>
        /// <param name="timeout"></param>
        /// <returns></returns>
        private async Task WaitForHeaderAsync(TimeSpan timeout)
        {

            // The delay and the reader share one source. Whichever finishes first ends the wait,
            // and the Cancel below ends the delay and stops the reader at its next loop check.
            // Neither outcome is reported to the caller.
            var ctx = new TimeoutContext()
            {
                Connection = this,
                Timeout = new CancellationTokenSource()
            };

            Task delayT = Task.Delay(timeout, ctx.Timeout.Token);
            Task runT = Task.Run(ctx.ReadHeaderAsync);

            await Task.WhenAny(delayT, runT);
            ctx.Timeout.Cancel();

        }

        /// <summary>
        /// 将data帧作为一个完整的数据帧发送给设备
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private async Task TransmitAsync(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                throw new ArgumentException(StringTable.Decode(47406));
            }

            // Refuses a second transmit while one is running. The flag is set below and cleared in
            // finally.
            if (IsTransmitting())
            {
                throw new Exception(StringTable.Decode(47434));
            }

            // The frame and its length go into shared fields because StartUpgradeAsync takes no
            // arguments.
            DataLength = data.Length;
            pendingData = data;

            SetTransmitting(true);
            CancelPendingProbe();

            try
            {
                await StopMonitorAsync();
                await Task.Run(StartUpgradeAsync);
            }
            finally
            {
                // Restores the read loop before clearing the flag, whether the upgrade finished or
                // threw. Any exception still reaches the caller.
                StartReadLoop();
                SetTransmitting(false);
            }

        }

        /// <summary>
        /// Follows the same steps as TransmitAsync but runs StartBurnAsync, and reports an empty
        /// frame with its own message.
        /// </summary>
        private async Task TransmitRawAsync(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                throw new ArgumentException(StringTable.Decode(47462));
            }

            if (IsTransmitting())
            {
                throw new Exception(StringTable.Decode(47434));
            }

            DataLength = data.Length;
            pendingData = data;

            SetTransmitting(true);
            CancelPendingProbe();

            try
            {
                await StopMonitorAsync();
                await Task.Run(StartBurnAsync);
            }
            finally
            {
                StartReadLoop();
                SetTransmitting(false);
            }

        }

        /// <summary>
        /// Carries the upgrader and the timeout source to the header reader started by
        /// WaitForHeaderAsync.
        /// </summary>
        private sealed class TimeoutContext
        {

            public FirmwareUpgrader Connection;

            public CancellationTokenSource Timeout;

            internal async Task ReadHeaderAsync()
            {

                var expectedHeader = new byte[] { 0x06, 0x1B };

                // Keeps reading while each frame begins with the expected two bytes. A failed
                // read, a different header or an exception ends it early; otherwise the timeout
                // cancellation does.
                while (!Timeout.Token.IsCancellationRequested)
                {
                    try
                    {
                        var _data = await Connection.hidDevice.ReadAsync(Connection.pollInterval);

                        if (!_data.Succeed)
                        {
                            break;
                        }

                        // Take(2) on a shorter frame yields fewer bytes, so a one-byte or empty
                        // frame counts as a mismatch.
                        if (!_data.Data.Take(2).SequenceEqual(expectedHeader))
                        {
                            break;
                        }

                    }
                    catch
                    {
                        break;
                    }
                }

            }
        }

    }
}
