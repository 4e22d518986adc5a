/*
 * Builds and sends firmware-upgrade commands, and writes touch-mode, ready and KTProtect2 queries
 * to the HID device. Upgrade steps go through SendCommandAsync and report a failed response as a
 * failed ExecutionResult. The query and initialization helpers write fixed byte sequences straight
 * to hidDevice and turn write exceptions into a failed ExecutionResult. The mode setters throw
 * instead. GetTouchModeAsync shares ModeRequest with other code under syncLock and waits for it to
 * be completed.
 */
using DALRETIX.CodeKit.Utils;
using BravoZo.CSFiles;
using DeviceEvents;
using DeviceTables;
using StringResources;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DeviceControl
{
	internal partial class FirmwareUpgrader
	{
		private async Task<ExecutionResult> UpgradeFirmwareAsync(int upgradeMode)
		{
			// The chunk count is DataLength divided by 56, rounded up: 120 bytes gives 2 remainder
			// 8, so 3 chunks. 112 gives exactly 2, and 0 gives 0.
			int length = DataLength;
			int chunkCount;
			if (length % 56 != 0)
			{
				chunkCount = length / 56 + 1;
			}
			else
			{
				chunkCount = length / 56;
			}
			List<byte> command = new List<byte>(ByteTable.EnterUpgrade);
			command.Add(0);
			command.Add(0);
			command.Add(1);
			// The count is appended low byte first: 300 chunks gives 44 then 1. Counts above 65535
			// do not fit in these two bytes.
			command.Add((byte)(chunkCount % 256));
			command.Add((byte)(chunkCount / 256));
			RaiseLog(DeviceEventKind.FirmwareUpgrade, StringTable.Decode(49010));
			ExecutionResult<IEnumerable<byte>> response = await SendCommandAsync(command, writeTimeout, TimeSpan.FromSeconds(3.0), null);
			if (response.Succeed)
			{
				return new ExecutionResult(true, string.Empty);
			}
			// Only a failure in mode 0 pauses for two seconds before returning. Success returns at
			// once with an empty message.
			if (upgradeMode == 0)
			{
				await Task.Delay(TimeSpan.FromSeconds(2.0));
			}
			return new ExecutionResult(false, response.Message);
		}

		private async Task<ExecutionResult> SendUpgradeCommandAsync(int nFwNeedReboot)
		{
			// Only the first three bytes are set, so the rest of the packetLength-sized packet
			// stays zero.
			byte[] command = new byte[packetLength];
			command[0] = ByteTable.UpgradeCommand[0];
			command[1] = ByteTable.UpgradeCommand[1];
			// The cast keeps only the low 8 bits of nFwNeedReboot.
			command[2] = (byte)nFwNeedReboot;
			RaiseLog(DeviceEventKind.FirmwareUpgrade, StringTable.Decode(49030));
			try
			{
				ExecutionResult<IEnumerable<byte>> response = await SendCommandAsync(command, writeTimeout, pollInterval, null);
				// A failed response and a thrown exception both return the same failure message.
				// Only the exception path logs a stack trace.
				if (!response.Succeed)
				{
					logger.Error(StringTable.Decode(49070));
					return new ExecutionResult(false, StringTable.Decode(49116));
				}
			}
			catch (Exception ex)
			{
				Extensions.ErrorWithStacktrace(logger, StringTable.Decode(49070), ex);
				return new ExecutionResult(false, StringTable.Decode(49116));
			}
			return new ExecutionResult(true, string.Empty);
		}

		private async Task SetMultiTouchModeAsync()
		{
			if (!Connected)
			{
				// The three mode setters refuse to run while disconnected and wrap any write
				// error in a new exception, so callers must catch it.
				throw new Exception(StringTable.Decode(49160));
			}
			try
			{
				await hidDevice.WriteAsync(ByteTable.SetMultiTouchMode, writeTimeout);
			}
			catch (Exception ex)
			{
				throw new Exception(StringTable.Decode(49176), ex);
			}
		}

		public async Task SetPenPlus20ModeAsync()
		{
			if (!Connected)
			{
				throw new Exception(StringTable.Decode(49160));
			}
			try
			{
				await hidDevice.WriteAsync(ByteTable.SetPenPlus20Mode, writeTimeout);
			}
			catch (Exception ex)
			{
				throw new Exception(StringTable.Decode(49176), ex);
			}
		}

		public async Task SetPen20ModeAsync()
		{
			if (!Connected)
			{
				throw new Exception(StringTable.Decode(49160));
			}
			try
			{
				await hidDevice.WriteAsync(ByteTable.SetPen20Mode, writeTimeout);
			}
			catch (Exception ex)
			{
				throw new Exception(StringTable.Decode(49176), ex);
			}
		}

		public async Task<ExecutionResult<HIDTouchDevice.TouchMode?>> GetTouchModeAsync()
		{
			logger.Information(StringTable.Decode(49194));
			// A fresh completion source replaces any earlier one before the query is written, so a
			// reply cannot complete a stale request.
			lock (syncLock)
			{
				ModeRequest = new TaskCompletionSource<HIDTouchDevice.TouchMode>();
			}
			try
			{
				await hidDevice.WriteAsync(ByteTable.TouchModeQuery, writeTimeout);
			}
			catch (Exception ex)
			{
				Extensions.ErrorWithStacktrace(logger, StringTable.Decode(49220), ex);
				return new ExecutionResult<HIDTouchDevice.TouchMode?>(false, StringTable.Decode(49250), null);
			}
			Task timeout = Task.Delay(TimeSpan.FromSeconds(3.0));
			Task finished = await Task.WhenAny(ModeRequest.Task, timeout);
			// A faulted or cancelled ModeRequest is treated like the three-second timeout. After a
			// timeout ModeRequest is left pending.
			if (finished.Status == TaskStatus.RanToCompletion && finished == ModeRequest.Task)
			{
				return new ExecutionResult<HIDTouchDevice.TouchMode?>(true, string.Empty, ModeRequest.Task.Result);
			}
			return new ExecutionResult<HIDTouchDevice.TouchMode?>(false, StringTable.Decode(49278), null);
		}

		private async Task<ExecutionResult> SendReadyQueryAsync()
		{
			logger.Information(StringTable.Decode(49306));
			// Clears the ready state before the ready query is written. A write failure leaves it
			// cleared.
			SetReady(false);
			try
			{
				await hidDevice.WriteAsync(ByteTable.ReadyQuery, writeTimeout);
			}
			catch (Exception ex)
			{
				Extensions.ErrorWithStacktrace(logger, StringTable.Decode(49338), ex);
				return new ExecutionResult(false, StringTable.Decode(49374));
			}
			return new ExecutionResult(true, string.Empty);
		}

		private async Task<ExecutionResult> InitializeDeviceAsync()
		{
			// Touch is stopped only when it is currently active.
			if (IsTouchActive())
			{
				try
				{
					logger.Information(StringTable.Decode(49408));
					await StopTouchModeAsync();
				}
				catch (Exception ex)
				{
					// A failure to stop touch is only logged, and initialization still goes on to
					// write the KTProtect2 query.
					Extensions.ErrorWithStacktrace(logger, StringTable.Decode(49440), ex);
				}
			}
			try
			{
				logger.Information(StringTable.Decode(49466));
				// The pen status is reset to null before the KTProtect2 query is written, and it
				// stays null if the write fails.
				SetPenStatus(null);
				await hidDevice.WriteAsync(ByteTable.KTProtect2Query, writeTimeout);
			}
			catch (Exception ex)
			{
				Extensions.ErrorWithStacktrace(logger, StringTable.Decode(49498), ex);
				return new ExecutionResult(false, StringTable.Decode(49526));
			}
			return new ExecutionResult(true, string.Empty);
		}
	}
}
