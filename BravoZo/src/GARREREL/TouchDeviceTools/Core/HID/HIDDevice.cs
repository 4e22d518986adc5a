/*
 * Wraps a Windows HID device path in two raw Win32 file handles, one opened for reading and one
 * for writing, and exchanges fixed-length reports over them. The constructor opens both handles,
 * then queries attributes and capabilities through the read handle. The report lengths in the
 * resulting DeviceInfo size every read and write buffer. Read and Write use overlapped I/O with a
 * per-call event and timeout by default, or a blocking path when the mode is NonOverlapped.
 * ReadStart, ReadAsync and WriteAsync run those same calls on pool threads against the instance's
 * shared handles, and Close or Dispose releases both handles and zeroes them.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Threading;
using System.Linq;
using Microsoft.Win32.SafeHandles;
using BravoZo.Exceptions;
using HidNative;
using Serilog;
using System.Threading.Tasks;
using DALRETIX.CodeKit.Utils;

namespace GARREREL.TouchDeviceTools.Core.HID
{
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Unicode)]
	public class HIDDevice : IDisposable
	{
		#region Property
		/// <summary>
		/// Shared by all instances and set once by the static constructor, so every log line
		/// carries the HIDDevice context.
		/// </summary>
		private static ILogger logger;

		private readonly string _devicePath;
		public  string DevicePath
		{
			get { return _devicePath; }
		}
		/// <summary>
		/// Set only by the constructor; Read and Write take their report lengths from its
		/// Capabilities on every call.
		/// </summary>
		private DeviceInfo _deviceInfo;
		public DeviceInfo DeviceInfo
		{
			get { return _deviceInfo; }
			private set { _deviceInfo = value; }
		}
		/// <summary>
		/// Read and Write choose their I/O path from these modes on each call, while each handle's
		/// overlapped flag is fixed when OpenDevice runs.
		/// </summary>
		private DeviceMode _readMode;
		protected DeviceMode ReadMode
		{
			get { return _readMode; }
			set { _readMode = value; }
		}
		private DeviceMode _writeMode;
		protected DeviceMode WriteMode
		{
			get { return _writeMode; }
			set { _writeMode = value; }
		}
		private ShareMode _shareMode;
		protected ShareMode ShareMode
		{
			get { return _shareMode; }
			set { _shareMode = value; }
		}
		/// <summary>
		/// IntPtr.Zero marks a closed handle; IsOpen and Close both depend on that marker.
		/// </summary>
		private IntPtr _readHandle;
		protected IntPtr ReadHandle
		{
			get { return _readHandle; }
			set { _readHandle = value; }
		}
		private IntPtr _writeHandle;
		protected IntPtr WriteHandle
		{
			get { return _writeHandle; }
			set { _writeHandle = value; }
		}
		#endregion

		#region Constructor
		static HIDDevice()
		{
			logger = Log.ForContext<HIDDevice>();
		}

		/// <summary>
		/// The modes and share flags must be assigned before OpenDevice, because it reads them to
		/// open the handles.
		/// </summary>
		protected HIDDevice(string path)
		{
			ReadMode = DeviceMode.Overlapped;
			WriteMode = DeviceMode.Overlapped;
			ShareMode = ShareMode.ShareRead | ShareMode.ShareWrite;
			_devicePath = path;

			// Any failure while opening is logged and rethrown as HIDDeviceException carrying the
			// path, with the original exception kept as the inner one.
			try
			{
				logger.Verbose(StringResources.StringTable.Decode(43988), path);
				OpenDevice(path);
				logger.Verbose(StringResources.StringTable.Decode(44050), path);
			}
			catch (Exception ex)
			{
				logger.Error(ex, StringResources.StringTable.Decode(44110), path);
				throw new HIDDeviceException(path, StringResources.StringTable.Decode(44168), ex);
			}

			try
			{
				logger.Verbose(StringResources.StringTable.Decode(44192), path);
				// Capabilities are queried through the read handle that OpenDevice has just set.
				HidDeviceCapabilities capabilities = GetCapabilities(ReadHandle);
				HidDeviceAttributes attributes = GetAttributes(ReadHandle);
				_deviceInfo = new DeviceInfo(attributes, capabilities);
				logger.Verbose(StringResources.StringTable.Decode(44246), path);
			}
			catch (Exception ex)
			{
				logger.Error(ex, StringResources.StringTable.Decode(44308), path);
				throw new HIDDeviceException(path, StringResources.StringTable.Decode(44358), ex);
			}
		}
		#endregion

		#region Methods

		#region Public methods
		/// <summary>
		/// True only while both handles are non-zero, so it becomes false after Close.
		/// </summary>
		public bool IsOpen => ReadHandle != IntPtr.Zero && WriteHandle != IntPtr.Zero;

		/// <summary>
		/// Reads on a worker thread, each read waiting up to intervalMs, and hands every report to
		/// the handler until the handler is stopped.
		/// </summary>
		public ExecutionResult ReadStart(BravoZo.CSFiles.HIDDeviceAsyncReadHandler handler, int intervalMs)
		{
			// The loop runs until handler.Stopped is set. Each Read blocks for up to intervalMs,
			// so a stop is noticed roughly one interval later. Reads that time out are skipped
			// without notice, and exceptions go to ExceptionHandler while the loop keeps running.
			Task.Run(() =>
			{
				while (!handler.Stopped)
				{
					try
					{
						ExecutionResult<byte[]> result = Read(TimeSpan.FromMilliseconds(intervalMs));
						if (result.Succeed)
						{
							handler.NewDataReceivedHandler?.Invoke(result.Data);
						}
					}
					catch (Exception ex)
					{
						handler.ExceptionHandler?.Invoke(ex);
					}
				}
			});
			// Returns success at once without waiting for the worker task or observing its result.
			return new ExecutionResult(true);
		}

		#region Open
		public static HIDDevice Open(string path)
		{
			return new HIDDevice(path);
		}
		#endregion

		#region GetDeviceInfo
		public static DeviceInfo GetDeviceInfo(HIDDevicePath devicePath)
		{
			// Opens a temporary blocking handle with desired access 0, which is enough to query
			// attributes and capabilities without reading or writing reports.
			IntPtr handle = __CreateFile(devicePath.Path, DeviceMode.NonOverlapped, 0, ShareMode.ShareRead | ShareMode.ShareWrite);
			// -1 is INVALID_HANDLE_VALUE, the value CreateFile returns on failure.
			if (handle.ToInt32() == -1)
			{
				throw new HIDDeviceException(devicePath.Path, StringResources.StringTable.Decode(44792));
			}
			HidDeviceAttributes attributes = GetAttributes(handle);
			HidDeviceCapabilities capabilities = GetCapabilities(handle);
			// The temporary handle is closed before returning; only the copied info leaves this
			// method.
			NativeMethods.CloseHandle(handle);

			return new DeviceInfo(attributes, capabilities);
		}
		#endregion

		private static IntPtr __CreateFile(string path, DeviceMode mode, uint desiredAccess, ShareMode shareMode)
		{
			NativeMethods.SecurityAttributes securityAttributes = default;

			int flagsAndAttributes = 0;
			if (mode == DeviceMode.Overlapped)
			{
				// 1073741824 is 0x40000000, FILE_FLAG_OVERLAPPED, which is what lets Read and
				// Write wait on an event with a timeout.
				flagsAndAttributes = 1073741824;
			}

			securityAttributes.SecurityDescriptor = IntPtr.Zero;
			securityAttributes.InheritHandle = true;
			securityAttributes.Length = Marshal.SizeOf(securityAttributes);

			// Disposition 3 is OPEN_EXISTING, so the path must name a device that is already
			// present.
			return NativeMethods.CreateFile(path, desiredAccess, (Int32)shareMode, ref securityAttributes, 3, flagsAndAttributes, IntPtr.Zero);
		}

		private static HidDeviceAttributes GetAttributes(IntPtr handle)
		{
			NativeMethods.HidAttributes structure = default;
			// Size must be filled in before the call so the native function accepts the struct.
			structure.Size = Marshal.SizeOf(structure);
			// The return value is not checked, so on failure the fields other than Size stay zero.
			NativeMethods.HidD_GetAttributes(handle, ref structure);
			return new HidDeviceAttributes(structure);
		}

		private static HidDeviceCapabilities GetCapabilities(IntPtr handle)
		{
			NativeMethods.HidCapabilities Caps = default;
			IntPtr PreparsedData = IntPtr.Zero;

			// If preparsed data cannot be obtained, Caps stays default and both report lengths are
			// zero; Read then returns an empty array and Write throws.
			if (NativeMethods.HidD_GetPreparsedData(handle, ref PreparsedData))
			{
				NativeMethods.HidP_GetCaps(PreparsedData, ref Caps);
				NativeMethods.HidD_FreePreparsedData(PreparsedData);
			}

			return new HidDeviceCapabilities(Caps);
		}

		/// <summary>
		/// Close the device handles
		/// </summary>
		public void Close()
		{
			// Each handle is zeroed after closing, so a second Close or Dispose skips it.
			if (this.ReadHandle != IntPtr.Zero)
			{
				NativeMethods.CloseHandle(this.ReadHandle);
				this.ReadHandle = IntPtr.Zero;
			}

			if (this.WriteHandle != IntPtr.Zero)
			{
				NativeMethods.CloseHandle(this.WriteHandle);
				this.WriteHandle = IntPtr.Zero;
			}

		}

		public bool Write(byte[] data, TimeSpan? timeout = null)
		{
			// A device without output reports cannot be written to.
			if (this.DeviceInfo.Capabilities.OutputReportByteLength <= 0)
			{
				throw new Exception(StringResources.StringTable.Decode(44380));
			}

			byte[] writeBuffer = CreateWriteBuffer();
			// Data is truncated or zero-padded to exactly the output report length. For example,
			// with a length of 65 and 3 bytes of data, bytes 3 to 64 are sent as zero.
			Array.Copy(data, 0, writeBuffer, 0, Math.Min(data.Length, this.DeviceInfo.Capabilities.OutputReportByteLength));

			uint bytesWritten;

			if (this.WriteMode == DeviceMode.Overlapped)
			{
				NativeMethods.SecurityAttributes securityAttributes = default;
				NativeOverlapped lpOverlapped = default;
				// A null timeout becomes -1 (INFINITE); a timeout of 1.5 seconds becomes 1500 ms.
				int dwMilliseconds = timeout != null ? (int)timeout.Value.TotalMilliseconds : -1;

				securityAttributes.SecurityDescriptor = IntPtr.Zero;
				securityAttributes.InheritHandle = true;
				securityAttributes.Length = Marshal.SizeOf(securityAttributes);

				lpOverlapped.OffsetLow = 0;
				lpOverlapped.OffsetHigh = 0;
				lpOverlapped.EventHandle = NativeMethods.CreateEvent(
					ref securityAttributes, Convert.ToInt32(false), Convert.ToInt32(true), "");
				// The device may read the buffer after WriteFile returns, so it stays pinned until
				// the write has ended.
				GCHandle pinnedBuffer = GCHandle.Alloc(writeBuffer, GCHandleType.Pinned);

				try
				{
					// As with a read, a write that failed at once (not pending) counts as a failed wait.
					uint result = NativeMethods.WriteFile(this.WriteHandle, writeBuffer, (uint)writeBuffer.Length, out bytesWritten, ref lpOverlapped) || Marshal.GetLastWin32Error() == Win32Constants.ERROR_IO_PENDING
						? NativeMethods.WaitForSingleObject(lpOverlapped.EventHandle, dwMilliseconds)
						: Win32Constants.WAIT_FAILED;
					switch (result)
					{
						case Win32Constants.WAIT_OBJECT_0:
							// The event only says the write has ended; its outcome comes from the
							// overlapped result.
							if (!NativeMethods.GetOverlappedResult(this.WriteHandle, ref lpOverlapped, out bytesWritten, false))
							{
								throw new Exception(StringResources.StringTable.Decode(44600));
							}
							break;

						case Win32Constants.WAIT_TIMEOUT:
							// The pending write is cancelled, and the cancellation waited for, before
							// throwing so it cannot complete after this method has returned.
							NativeMethods.CancelIoEx(this.WriteHandle, ref lpOverlapped);
							NativeMethods.GetOverlappedResult(this.WriteHandle, ref lpOverlapped, out bytesWritten, true);
							throw new Exception(StringResources.StringTable.Decode(44488));

						case Win32Constants.WAIT_FAILED:
							throw new Exception(StringResources.StringTable.Decode(44540));

						// Any other wait result, such as WAIT_ABANDONED, is treated as an
						// unexpected state.
						default:
							throw new InvalidOperationException();
					}
				}
				finally
				{
					// Runs on every path, including the throws above, so no event handle is left
					// open and no buffer pinned.
					NativeMethods.CloseHandle(lpOverlapped.EventHandle);
					pinnedBuffer.Free();
				}
			}
			else
			{
				// This blocking path ignores the timeout and waits until WriteFile returns.
				NativeOverlapped lpOverlapped = default;

				if (!NativeMethods.WriteFile(this.WriteHandle, writeBuffer, (uint)writeBuffer.Length, out bytesWritten, ref lpOverlapped))
				{
					throw new Exception(StringResources.StringTable.Decode(44600));
				}
			}

			// Failures throw rather than return false, so callers only ever see true.
			return true;
		}
		/// <summary>
		/// Exceptions thrown by Write come back through the returned task.
		/// </summary>
		public Task WriteAsync(byte[] data, TimeSpan? timeout = null)
		{
			return Task.Run(() => Write(data, timeout));
		}

		/// <summary>
		/// Returns Succeed false with an all-zero buffer on timeout, and an empty array when the
		/// device reports no input report length.
		/// </summary>
		public ExecutionResult<byte[]> Read(TimeSpan? timeout = null)
		{
			byte[] data = new byte[] { };
			IntPtr pBuffer;
			bool bResult = false;
			string msg = string.Empty;

			if (this.DeviceInfo.Capabilities.InputReportByteLength > 0)
			{
				data = CreateReadBuffer();
				// Unmanaged memory is used so the garbage collector cannot move the buffer while
				// an overlapped read is in flight; it is freed in both finally blocks.
				pBuffer = Marshal.AllocHGlobal(data.Length);

				uint bytesRead;

				if (this.ReadMode == DeviceMode.Overlapped)
				{
					NativeMethods.SecurityAttributes securityAttributes = default;
					NativeOverlapped lpOverlapped = default;
					int dwMilliseconds = timeout != null ? (int)timeout.Value.TotalMilliseconds : -1;

					securityAttributes.SecurityDescriptor = IntPtr.Zero;
					securityAttributes.InheritHandle = true;
					securityAttributes.Length = Marshal.SizeOf(securityAttributes);

					lpOverlapped.OffsetLow = 0;
					lpOverlapped.OffsetHigh = 0;
					lpOverlapped.EventHandle = NativeMethods.CreateEvent(
						ref securityAttributes, Convert.ToInt32(false), Convert.ToInt32(true), string.Empty);

					try
					{
						// A true result means the read finished synchronously, and bytesRead is
						// already valid.
						if (!NativeMethods.ReadFile(this.ReadHandle, pBuffer, (uint)data.Length, out bytesRead, ref lpOverlapped))
						{
							// Only a pending read signals the event later; a read that failed at once
							// (e.g. the device was removed) counts as a failed wait.
							uint result = Marshal.GetLastWin32Error() == Win32Constants.ERROR_IO_PENDING
								? NativeMethods.WaitForSingleObject(lpOverlapped.EventHandle, dwMilliseconds)
								: Win32Constants.WAIT_FAILED;
							switch (result)
							{
								case Win32Constants.WAIT_OBJECT_0:
									msg = StringResources.StringTable.Decode(44650);
									// Gets the number of bytes actually read, which limits the
									// copy further down; a read that ended in an error fails.
									bResult = NativeMethods.GetOverlappedResult(this.ReadHandle, ref lpOverlapped, out bytesRead, false);
									break;

								case Win32Constants.WAIT_TIMEOUT:
									bResult = false;
									msg = StringResources.StringTable.Decode(44668);
									// On timeout the read is cancelled and data stays an all-zero
									// array of the full report length. The cancellation is waited
									// for, so the system is done with the buffer and the overlapped
									// before the finally block frees them.
									NativeMethods.CancelIoEx(this.ReadHandle, ref lpOverlapped);
									NativeMethods.GetOverlappedResult(this.ReadHandle, ref lpOverlapped, out bytesRead, true);
									break;

								case Win32Constants.WAIT_FAILED:
									bResult = false;
									msg = StringResources.StringTable.Decode(44686);
									// Unlike a timeout, a failed wait throws; inside ReadStart
									// this reaches ExceptionHandler.
									throw new Exception(StringResources.StringTable.Decode(44712));

								default:
									bResult = false;
									msg = StringResources.StringTable.Decode(44738);
									break;
							}
						}
						else
						{
							bResult = true;
							msg = StringResources.StringTable.Decode(44650);
						}

						if (bResult)
						{
							// Only bytesRead bytes are copied, and the rest of data stays zero.
							Marshal.Copy(pBuffer, data, 0, (int)bytesRead);
						}
					}
					finally
					{
						NativeMethods.CloseHandle(lpOverlapped.EventHandle);
						Marshal.FreeHGlobal(pBuffer);
					}
				}
				else
				{
					// The blocking read ignores the timeout and returns only once a report
					// arrives; any exception becomes a failed result instead of propagating.
					try
					{
						NativeOverlapped lpOverlapped = default;
						NativeMethods.ReadFile(this.ReadHandle, pBuffer, (uint)data.Length, out bytesRead, ref lpOverlapped);

						bResult = true;
						msg = StringResources.StringTable.Decode(44650);
						Marshal.Copy(pBuffer, data, 0, (int)bytesRead);
					}
					catch
					{
						bResult = false;
						msg = StringResources.StringTable.Decode(44766);
					}
					finally
					{
						Marshal.FreeHGlobal(pBuffer);
					}
				}
			}

			return new ExecutionResult<byte[]>(bResult, msg, data);
		}
		/// <summary>
		/// Runs the blocking or overlapped Read on a pool thread, with the same timeout rules.
		/// </summary>
		public Task<ExecutionResult<byte[]>> ReadAsync(TimeSpan? timeout)
		{
			return Task.Run(() => Read(timeout));
		}

		#endregion

		#region Protected methods
		/// <summary>
		/// Separate handles with GENERIC_READ and GENERIC_WRITE access let reads and writes use
		/// their own modes.
		/// </summary>
		protected void OpenDevice(string devicePath)
		{
			ReadHandle = __CreateFile(devicePath, ReadMode, Win32Constants.GENERIC_READ, this.ShareMode);
			
			if (ReadHandle.ToInt32() == -1)
			{
				throw new HIDDeviceException(devicePath, StringResources.StringTable.Decode(44792));
			}

			WriteHandle = __CreateFile(devicePath, WriteMode, Win32Constants.GENERIC_WRITE, this.ShareMode);
			
			if (WriteHandle.ToInt32() == -1)
			{
				// The read handle is closed before throwing, so a failed open does not leave it
				// open.
				NativeMethods.CloseHandle(ReadHandle);
				throw new HIDDeviceException(devicePath, StringResources.StringTable.Decode(44814));
			}
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Sized exactly to the output report length, which is the byte count passed to WriteFile.
		/// </summary>
		private byte[] CreateWriteBuffer()
		{
			return new byte[DeviceInfo.Capabilities.OutputReportByteLength];
		}

		private byte[] CreateReadBuffer()
		{
			return new byte[DeviceInfo.Capabilities.InputReportByteLength];
		}

		#endregion
		#endregion

		#region Implement of System.IDisposable
		/// <summary>
		/// Exceptions from Close are swallowed so disposal never throws.
		/// </summary>
		public void Dispose()
		{
			try
			{
				this.Close();
			}
			catch { }
		}
		#endregion

		/// <summary>
		/// Standard Win32 values used to compare wait and error results and to request access
		/// rights.
		/// </summary>
		private static class Win32Constants
		{
			public const uint WAIT_OBJECT_0 = 0;
			public const uint WAIT_TIMEOUT = 258;
			public const uint WAIT_FAILED = 0xFFFFFFFF;
			public const int ERROR_IO_PENDING = 997;
			public const uint GENERIC_READ = 0x80000000;
			public const uint GENERIC_WRITE = 0x40000000;
		}
	}
}
