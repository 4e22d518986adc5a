/*
 * Drives a HID device's touch mode and runs a read loop that passes each incoming report to the
 * handlers whose match bytes prefix it. StartMonitorAsync reads until its token is cancelled and
 * sets MonitorRunning while it runs. StopMonitorAsync cancels ReadCancellation and waits briefly
 * for that flag to clear, so it ends the loop only when the loop's token comes from that source.
 * OnKTProtect2Response turns a response header into a run result and, for one header, follows up
 * with serial number and pen status queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DeviceTables;
using DALRETIX.CodeKit.Utils;
using BravoZo.CSFiles;
using StringResources;

namespace DeviceControl
{
	internal partial class FirmwareUpgrader
	{
		/// <summary>
		/// Returns success without writing when touch is already active. Only a completed write
		/// raises signalValueChanged with 0; a failed write is logged and returned as a failed
		/// result with the same message.
		/// </summary>
		public async Task<ExecutionResult> SwitchKTProtect2OnAsync()
		{
			if (IsTouchActive())
			{
				return new ExecutionResult(succeed: true);
			}
			try
			{
				await hidDevice.WriteAsync(ByteTable.TouchOn, writeTimeout);
			}
			catch (Exception item)
			{
				Extensions.ErrorWithStacktrace(logger, StringTable.Decode(49552), item);
				return new ExecutionResult(succeed: false, StringTable.Decode(49552));
			}
			signalValueChanged?.Invoke(0);
			return new ExecutionResult(succeed: true);
		}

		/// <summary>
		/// Does nothing when touch is inactive; write errors are logged and swallowed, so the
		/// caller cannot see a failure.
		/// </summary>
		public async Task StopTouchModeAsync()
		{
			if (!IsTouchActive())
			{
				return;
			}
			try
			{
				await hidDevice.WriteAsync(ByteTable.TouchOff, writeTimeout);
			}
			catch (Exception item)
			{
				Extensions.ErrorWithStacktrace(logger, StringTable.Decode(49586), item);
			}
		}

		public async Task StopMonitorAsync()
		{
			CancellationTokenSource cancellationSource = null;
			// MonitorRunning is true only while StartMonitorAsync runs, so with no monitor
			// running this returns at once.
			if (MonitorRunning)
			{
				ReadCancellation.Cancel();
				logger.Debug(StringTable.Decode(49620));
				cancellationSource = new CancellationTokenSource();
				// Waits at most 2000 ms for the monitor loop to clear MonitorRunning, polling
				// every 5 ms; cancelling afterwards stops whichever task is still running.
				await Task.WhenAny(Task.Delay(2000, cancellationSource.Token), Task.Run(async () =>
				{
					while (!cancellationSource.Token.IsCancellationRequested && MonitorRunning)
					{
						await Task.Delay(5);
					}
				}));
				cancellationSource.Cancel();
			}
		}

		public async Task StartMonitorAsync(CancellationToken ct)
		{
			logger.Debug(StringTable.Decode(49684));
			TimeSpan pollInterval = TimeSpan.FromMilliseconds(5.0);
			TimeSpan waitForReadTimeout = TimeSpan.FromMilliseconds(100.0);
			MonitorRunning = true;
			try
			{
				while (!ct.IsCancellationRequested)
				{
					List<byte> buffer;
					try
					{
						ExecutionResult<byte[]> executionResult = await hidDevice.ReadAsync(waitForReadTimeout);
						if (!executionResult.Succeed)
						{
							// A failed read retries at once, without the poll delay.
							continue;
						}
						buffer = executionResult.Data.ToList();
					}
					catch (Exception item)
					{
						Extensions.ErrorWithStacktrace(logger, StringTable.Decode(49726), item);
						// Task.Delay with ct throws once ct is cancelled, so cancellation during
						// any delay leaves the method by exception rather than by the loop test.
						await Task.Delay(pollInterval, ct);
						continue;
					}
					foreach (HIDDeviceAsyncReadHandler handler in readHandlers)
					{
						HIDDeviceAsyncReadHandler current = handler;
						// An empty MatchBytes matches every buffer, and a buffer shorter than
						// MatchBytes never matches. Several handlers can match one buffer.
						if (buffer.Take(current.MatchBytes.Count()).SequenceEqual(current.MatchBytes))
						{
							// The handler runs on the thread pool without being awaited, so its
							// exceptions and duration do not hold up the loop.
							Task.Run(delegate
							{
								current.Handler(buffer);
							});
							await Task.Delay(pollInterval, ct);
						}
					}
					logger.Debug(StringTable.Decode(49758));
					await Task.Delay(pollInterval, ct);
				}
			}
			finally
			{
				logger.Debug(StringTable.Decode(49784));
				// Cleared in finally so StopMonitorAsync stops waiting even when the loop exits by
				// cancellation or an exception.
				MonitorRunning = false;
			}
		}

		private async void OnKTProtect2Response(IEnumerable<byte> responsedBytes)
		{
			IEnumerable<byte> header = Enumerable.Take(responsedBytes, 6);
			// Each of the three headers sets a different run result: true, false or null. Any
			// other header is ignored.
			if (Enumerable.SequenceEqual(header, new byte[6] { 6, 34, 1, 161, 17, 17 }))
			{
				logger.Information(StringTable.Decode(49828));
				SetRunResult(true);
				logger.Information(StringTable.Decode(49862));
				try
				{
					// Query failures are logged and do not stop the next query.
					await QuerySerialNumberAsync();
				}
				catch (Exception item)
				{
					Extensions.ErrorWithStacktrace(logger, StringTable.Decode(49894), item);
				}
				// Wait 100 ms after the serial number query before the pen status query.
				await Task.Delay(100);
				logger.Information(StringTable.Decode(49928));
				try
				{
					await QueryPenStatusAsync();
				}
				catch (Exception item)
				{
					Extensions.ErrorWithStacktrace(logger, StringTable.Decode(49956), item);
				}
			}
			else if (Enumerable.SequenceEqual(header, new byte[6] { 6, 34, 1, 161, 17, 16 }))
			{
				logger.Information(StringTable.Decode(49986));
				SetRunResult(false);
			}
			else if (Enumerable.SequenceEqual(header, new byte[6] { 6, 34, 0, 161, 17, 16 }))
			{
				logger.Information(StringTable.Decode(50020));
				SetRunResult(null);
			}
		}
	}
}
