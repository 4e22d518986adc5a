/*
 * Finds HID devices through the Windows SetupAPI and hid.dll, opens one by path or by vendor,
 * product and version, and exchanges reports with it through FileStreams over two handles to the
 * same path. EnumerateDevices walks the HID interface class, briefly opens each path to read
 * capabilities, attributes and strings, and returns one info record for each device that yields
 * preparsed data; the matching constructor picks its path from that list. Open fills the shared
 * capabilities and CurrentInfo, builds both streams and, when asked, starts a read loop in which
 * each completed read starts the next and hands a copy to the ReportReceived listeners. Writes and
 * synchronous reads size their buffers from the capabilities set by Open, so a successful Open
 * must come first, and ReadReport refuses to run while the async loop owns the read stream.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;
using System.Security.Policy;
using System.IO;
using System.Runtime.InteropServices;
using System.Globalization;
using Microsoft.Win32.SafeHandles;
using System.Threading;


namespace HidDevices
{
    /// <summary>
    /// Holds one opened device at a time; Open and CloseHandles replace or release the handles,
    /// streams and capabilities that the read and write methods depend on.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Unicode)]
    class HidDevice
    {
        /// <summary>
        /// Managed form of the SetupAPI interface detail: Size must hold the size of the native
        /// fixed header rather than of this struct, and the path is marshalled inline as at most
        /// 256 characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        struct DeviceInterfaceDetail
        {
            public Int32 Size;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string DevicePath;
        }

        /// <summary>
        /// SetupAPI and hid.dll entry points; SetLastError is set on each so
        /// Marshal.GetLastWin32Error can read the failure code right after a call.
        /// </summary>
        [DllImport("setupapi.dll", EntryPoint = "SetupDiGetClassDevs", CharSet = CharSet.Auto, SetLastError = true)]
        static extern IntPtr SetupDiGetClassDevs(ref Guid classGuid, IntPtr enumerator, IntPtr hwndParent, uint flags);
        [DllImport("hid.dll", EntryPoint = "HidD_GetHidGuid", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern void HidD_GetHidGuid(ref Guid hidGuid);
        [DllImport("setupapi.dll", EntryPoint = "SetupDiEnumDeviceInterfaces", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool SetupDiEnumDeviceInterfaces(IntPtr deviceInfoSet, IntPtr deviceInfoData, ref Guid interfaceClassGuid, uint memberIndex, ref DeviceInterfaceData deviceInterfaceData);
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DeviceInfoData
        {
            public uint Size;
            public Guid ClassGuid;
            public uint DevInst;
            public IntPtr Reserved;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DeviceInterfaceData
        {
            public uint Size;
            public Guid InterfaceClassGuid;
            public uint Flags;
            public IntPtr Reserved;
        }
        [DllImport("setupapi.dll", EntryPoint = "SetupDiGetDeviceInterfaceDetail", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool SetupDiGetDeviceInterfaceDetail(IntPtr deviceInfoSet, ref DeviceInterfaceData deviceInterfaceData, ref DeviceInterfaceDetail deviceInterfaceDetailData, uint deviceInterfaceDetailDataSize, out uint requiredSize, ref DeviceInfoData deviceInfoData);

        [DllImport("setupapi.dll", EntryPoint = "SetupDiDestroyDeviceInfoList", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool SetupDiDestroyDeviceInfoList(IntPtr deviceInfoSet);
        /// <summary>
        /// Returns a SafeFileHandle, so a failed open comes back as a handle whose IsInvalid is
        /// true instead of throwing.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CreateFile", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern SafeFileHandle CreateFile(string fileName, uint desiredAccess, uint shareMode, IntPtr securityAttributes, uint creationDisposition, uint flagsAndAttributes, IntPtr templateFile);

        [DllImport("kernel32.dll", EntryPoint = "ReadFile", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool ReadFile(SafeFileHandle hFile, [Out] byte[] buffer, uint numberOfBytesToRead, ref uint numberOfBytesRead, IntPtr overlapped);
        [DllImport("kernel32.dll", EntryPoint = "WriteFile", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool WriteFile(SafeFileHandle hFile, [In]  byte[] buffer, uint numberOfBytesToWrite, ref uint numberOfBytesWritten, IntPtr overlapped);
        [DllImport("hid.dll", EntryPoint = "HidD_GetPreparsedData", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool HidD_GetPreparsedData(SafeFileHandle hidDeviceObject, ref IntPtr preparsedData);
        [DllImport("hid.dll", EntryPoint = "HidD_FreePreparsedData", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool HidD_FreePreparsedData(IntPtr preparsedData);
        [DllImport("hid.dll", EntryPoint = "HidP_GetCaps", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern Int32 HidP_GetCaps(IntPtr preparsedData, ref HidCapabilities capabilities);
        [DllImport("hid.dll", EntryPoint = "HidD_GetAttributes", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool HidD_GetAttributes(Microsoft.Win32.SafeHandles.SafeFileHandle hidDeviceObject, ref DeviceAttributes attributes);
        [DllImport("hid.dll", EntryPoint = "HidD_GetFeature", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern bool HidD_GetFeature(IntPtr hidDeviceObject, IntPtr reportBuffer, uint reportBufferLength);
        [DllImport("hid.dll", EntryPoint = "HidD_SetFeature", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern bool HidD_SetFeature(IntPtr hidDeviceObject, IntPtr reportBuffer, uint reportBufferLength);
        [DllImport("hid.dll", EntryPoint = "HidD_GetProductString", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern bool HidD_GetProductString(SafeFileHandle hidDeviceObject, IntPtr buffer, uint bufferLength);
        [DllImport("hid.dll", EntryPoint = "HidD_GetSerialNumberString", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern bool HidD_GetSerialNumberString(SafeFileHandle hidDeviceObject, IntPtr buffer, uint bufferLength);
        [DllImport("hid.dll", EntryPoint = "HidD_GetManufacturerString", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern bool HidD_GetManufacturerString(SafeFileHandle hidDeviceObject, IntPtr buffer, uint bufferLength);
        /// <summary>
        /// Path last opened successfully; it is set at the end of Open and is what Reopen opens
        /// again.
        /// </summary>
        private string devicePath;
        private bool deviceOpen;
        /// <summary>
        /// Two separate handles to the same device path, one wrapped by readStream and one by
        /// writeStream, so reads and writes go through their own streams.
        /// </summary>
        private SafeFileHandle readHandle;
        private SafeFileHandle writeHandle;
        private System.IO.FileStream readStream;
        private System.IO.FileStream writeStream;
        /// <summary>
        /// Filled by Open from the preparsed data; its report lengths size every buffer in
        /// WriteReport, WriteReportQuietly, BeginAsyncRead and ReadReport.
        /// </summary>
        private HidCapabilities capabilities;
        public HidDeviceInfo CurrentInfo;
        /// <summary>
        /// Listener chain, changed only through the compare-and-swap loops below and read once per
        /// completed async read.
        /// </summary>
        private ReportReceivedHandler reportReceived;
        /// <summary>
        /// Reused by every async read; OnReadCompleted clones it before the next read overwrites
        /// it.
        /// </summary>
        public Byte[] ReadBuffer;
        /// <summary>
        /// Set by Open; while true, ReadReport throws because the async loop is already reading
        /// from readStream.
        /// </summary>
        private bool asyncRead;

        public bool IsDeviceOpen()
        {
            return deviceOpen;
        }
        public void SetDeviceOpen(bool isOpen)
        {
            deviceOpen = isOpen;
        }
        /// <summary>
        /// Adds a listener without a lock: it combines the handler with the chain it read and swaps
        /// the result in only if the field still holds that chain; if another thread changed it in
        /// between, CompareExchange returns a different value and the loop retries with the new
        /// chain. On an empty chain Combine yields the handler alone.
        /// </summary>
        public void AddReportReceived(ReportReceivedHandler handler)
        {
            ReportReceivedHandler previous;
            ReportReceivedHandler current;
            do
            {
                current = this.reportReceived;
                ReportReceivedHandler updated = (ReportReceivedHandler)System.Delegate.Combine(current, handler);
                previous = System.Threading.Interlocked.CompareExchange(ref this.reportReceived, updated, current);
            } while ((Object)previous != (Object)current);
        }
        /// <summary>
        /// Same compare-and-swap loop as AddReportReceived, using Delegate.Remove; removing the
        /// only handler leaves the field null, and removing one not in the chain leaves it
        /// unchanged.
        /// </summary>
        public void RemoveReportReceived(ReportReceivedHandler handler)
        {
            ReportReceivedHandler previous;
            ReportReceivedHandler current;
            do
            {
                current = this.reportReceived;
                ReportReceivedHandler updated = (ReportReceivedHandler)System.Delegate.Remove(current, handler);
                previous = System.Threading.Interlocked.CompareExchange(ref this.reportReceived, updated, current);
            } while ((Object)previous != (Object)current);
        }
        /// <summary>
        /// Returns an array that grows by one for each interface whose preparsed data can be read.
        /// For example, with three HID interfaces where the second cannot be opened,
        /// HidD_GetPreparsedData fails for it and the result has two entries; with none present, an
        /// empty array is returned.
        /// </summary>
        public static HidDeviceInfo[] EnumerateDevices()
        {
            HidDeviceInfo[] devices = new HidDeviceInfo[0];
            DeviceInfoData deviceInfoData = new DeviceInfoData();
            DeviceInterfaceData interfaceData = new DeviceInterfaceData();
            deviceInfoData.Size = (uint)Marshal.SizeOf(deviceInfoData);
            interfaceData.Size = (uint)Marshal.SizeOf(interfaceData);
            Guid hidGuid = new Guid();
            HidD_GetHidGuid(ref hidGuid);
            // Flags 2 and 16 are DIGCF_PRESENT and DIGCF_DEVICEINTERFACE, so the set holds
            // interfaces of connected HID devices only.
            IntPtr deviceInfoSet = SetupDiGetClassDevs(ref hidGuid, IntPtr.Zero, IntPtr.Zero, (uint)(2 + 16));
            DeviceInterfaceDetail interfaceDetail = new DeviceInterfaceDetail();
            // The native detail header is a 4-byte size plus the first path character, padded to 8
            // on 64-bit; on 32-bit it is 4 plus one character, 6 bytes for Unicode.
            if (IntPtr.Size == 8)
            {
                interfaceDetail.Size = 8;
            }
            else
            {
                interfaceDetail.Size = 4 + Marshal.SystemDefaultCharSize;
            }
            // Starts at -1 so the first increment asks for index 0; enumeration ends at the first
            // index SetupDiEnumDeviceInterfaces reports as missing.
            Int32 memberIndex = -1;
            bool found = true;
            while (found)
            {
                memberIndex++;
                found = SetupDiEnumDeviceInterfaces(deviceInfoSet, IntPtr.Zero, ref hidGuid, (uint)memberIndex, ref interfaceData);
                Int32 lastError = Marshal.GetLastWin32Error();
                if (!found)
                {
                    break;
                }
                uint requiredSize = 0;
                // The byte size of the struct with its 256-character path is passed as the
                // available size. The required size is read but not used, so a longer path is
                // not retried and that device is skipped.
                if (!SetupDiGetDeviceInterfaceDetail(deviceInfoSet, ref interfaceData, ref interfaceDetail, (uint)Marshal.SizeOf(interfaceDetail), out requiredSize, ref deviceInfoData))
                {
                    continue;
                }
                string devicePath = interfaceDetail.DevicePath;
                // Opens for read and write (GENERIC_READ | GENERIC_WRITE) with shared read and
                // write access and disposition 3, OPEN_EXISTING, so a device already opened
                // elsewhere can still be queried.
                SafeFileHandle handle = CreateFile(devicePath, 0x80000000U | 0x40000000, 0x00000001 | 0x00000002, IntPtr.Zero, 3, 0, IntPtr.Zero);
                IntPtr preparsedData = new IntPtr();
                // An invalid handle from CreateFile makes this call fail, so such a device adds no
                // entry, though its handle is still closed below.
                if (HidD_GetPreparsedData(handle, ref preparsedData))
                {
                    HidCapabilities caps = new HidCapabilities();
                    HidP_GetCaps(preparsedData, ref caps);
                    DeviceAttributes attributes = new DeviceAttributes();
                    HidD_GetAttributes(handle, ref attributes);
                    string product = "";
                    string manufacturer = "";
                    // One 126-byte buffer, room for 63 UTF-16 characters including the terminator,
                    // is reused for all three strings and freed once; a string whose call fails
                    // stays empty.
                    IntPtr buffer = Marshal.AllocHGlobal(126);
                    if (HidD_GetProductString(handle, buffer, 126))
                    {
                        product = Marshal.PtrToStringAuto(buffer);
                    }
                    if (HidD_GetSerialNumberString(handle, buffer, 126))
                    {
                        string serialNumber = Marshal.PtrToStringAuto(buffer);
                    }
                    if (HidD_GetManufacturerString(handle, buffer, 126))
                    {
                        manufacturer = Marshal.PtrToStringAuto(buffer);
                    }
                    Marshal.FreeHGlobal(buffer);
                    HidD_FreePreparsedData(preparsedData);
                    HidDeviceInfo info = new HidDeviceInfo();
                    info.DevicePath = devicePath;
                    info.ManufacturerString = manufacturer;
                    info.ProductString = product;
                    // Attributes arrive as Int16 and are cast to ushort, which keeps the bit
                    // pattern: a vendor id read as -1 becomes 0xFFFF.
                    info.ProductId = (ushort)attributes.ProductId;
                    info.VendorId = (ushort)attributes.VendorId;
                    info.VersionNumber = (ushort)attributes.VersionNumber;
                    info.InputReportByteLength = caps.InputReportByteLength;
                    info.OutputReportByteLength = caps.OutputReportByteLength;
                    int newLength = devices.Length + 1;
                    Array.Resize(ref devices, newLength);
                    devices[newLength - 1] = info;
                }
                // Runs for every enumerated interface, whether or not it produced an entry.
                handle.Close();
            }
            // Releases the device information set from SetupDiGetClassDevs after the loop ends.
            SetupDiDestroyDeviceInfoList(deviceInfoSet);
            return devices;
        }
        /// <summary>
        /// Enumerates all HID devices and opens those whose vendor id, product id and version all
        /// match; throws with the three values in the message when none ends up open.
        /// </summary>
        public HidDevice(ushort vendorId, ushort productId, ushort version, bool useAsyncRead)
        {
            HidDeviceInfo[] devices = EnumerateDevices();
            // Every match is opened in turn and each Open first closes what the previous one
            // opened, so the device left open is the last match, and the constructor throws if
            // that last Open fails even when an earlier match opened.
            for (int index = 0; index < devices.Length; index++)
            {
                if (devices[index].VendorId == vendorId && devices[index].ProductId == productId && devices[index].VersionNumber == version)
                {
                    Open(devices[index].DevicePath, useAsyncRead);
                }
            }
            if (!IsDeviceOpen())
            {
                string vendorText = FormatHexValue(vendorId);
                string productText = FormatHexValue(productId);
                throw new Exception(StringResources.StringTable.Decode(42156) + vendorText + StringResources.StringTable.Decode(42198) + productText + StringResources.StringTable.Decode(42218) + version.ToString() + StringResources.StringTable.Decode(42252));
            }
        }
        /// <summary>
        /// Opens the given path directly and throws an IOException carrying the path when the read
        /// handle cannot be opened.
        /// </summary>
        public HidDevice(string path, bool useAsyncRead)
        {
            Open(path, useAsyncRead);
            if (!IsDeviceOpen())
            {
                throw new System.IO.IOException(path);
            }
        }
        /// <summary>
        /// Creates an instance with nothing opened, so a derived class can choose when to call
        /// Open.
        /// </summary>
        protected HidDevice()
        {
        }
        /// <summary>
        /// Opens the path twice, reads capabilities, attributes and strings through the read
        /// handle, then on success records CurrentInfo, builds both streams and optionally starts
        /// the async read loop.
        /// </summary>
        protected void Open(string path, bool useAsyncRead)
        {
            // The device is marked closed first, so an early return below leaves it reported as
            // not open. Handles and streams of an earlier open are closed before they are replaced.
            SetDeviceOpen(false);
            CloseHandles();
            // Both handles use the same read/write, shared, OPEN_EXISTING arguments as the
            // enumeration, without overlapped I/O.
            readHandle = CreateFile(path, 0x80000000U | 0x40000000, 0x00000001 | 0x00000002, IntPtr.Zero, 3, 0, IntPtr.Zero);
            writeHandle = CreateFile(path, 0x80000000U | 0x40000000, 0x00000001 | 0x00000002, IntPtr.Zero, 3, 0, IntPtr.Zero);
            IntPtr preparsedData = new IntPtr();
            // Capabilities and strings are read before the handle check below, so on an invalid
            // handle these calls fail and capabilities keeps the default values from the new
            // struct.
            HidD_GetPreparsedData(readHandle, ref preparsedData);
            capabilities = new HidCapabilities();
            HidP_GetCaps(preparsedData, ref capabilities);
            DeviceAttributes attributes = new DeviceAttributes();
            HidD_GetAttributes(readHandle, ref attributes);
            string product = "";
            string manufacturer = "";
            IntPtr buffer = Marshal.AllocHGlobal(126);
            if (HidD_GetProductString(readHandle, buffer, 126))
            {
                product = Marshal.PtrToStringAuto(buffer);
            }
            if (HidD_GetSerialNumberString(readHandle, buffer, 126))
            {
                string serialNumber = Marshal.PtrToStringAuto(buffer);
            }
            if (HidD_GetManufacturerString(readHandle, buffer, 126))
            {
                manufacturer = Marshal.PtrToStringAuto(buffer);
            }
            Marshal.FreeHGlobal(buffer);
            // The preparsed data is needed only for HidP_GetCaps, so it is freed as soon as the
            // capabilities have been copied out.
            HidD_FreePreparsedData(preparsedData);
            // Only the read handle is checked. The device info and both streams are set up only
            // after this check passes; if it fails, the write handle is closed.
            if (readHandle.IsInvalid)
            {
                writeHandle.Close();
                return;
            }
            // Marked open only once the read handle is known valid, so IsDeviceOpen is what both
            // constructors test after calling Open.
            SetDeviceOpen(true);
            CurrentInfo = new HidDeviceInfo();
            CurrentInfo.DevicePath = path;
            CurrentInfo.ManufacturerString = manufacturer;
            CurrentInfo.ProductString = product;
            CurrentInfo.ProductId = (ushort)attributes.ProductId;
            CurrentInfo.VendorId = (ushort)attributes.VendorId;
            CurrentInfo.VersionNumber = (ushort)attributes.VersionNumber;
            CurrentInfo.InputReportByteLength = capabilities.InputReportByteLength;
            CurrentInfo.OutputReportByteLength = capabilities.OutputReportByteLength;
            // Both streams are built with isAsync false because the handles were opened without
            // overlapped I/O. Each buffer is one report of its own direction (at least one byte),
            // so a whole report goes straight through instead of waiting in the buffer.
            readStream = new System.IO.FileStream(readHandle, System.IO.FileAccess.ReadWrite, Math.Max(1, (int)capabilities.InputReportByteLength), false);
            writeStream = new System.IO.FileStream(writeHandle, System.IO.FileAccess.ReadWrite, Math.Max(1, (int)capabilities.OutputReportByteLength), false);
            // Recorded before the loop starts so ReadReport already refuses while the first async
            // read is pending.
            asyncRead = useAsyncRead;
            if (useAsyncRead)
            {
                BeginAsyncRead();
            }
            devicePath = path;
        }
        /// <summary>
        /// Closes streams before the handles they wrap, then marks the device closed; each member
        /// is checked for null so it is safe to call before anything has been opened.
        /// </summary>
        public void CloseHandles()
        {
            if (readStream != null)
            {
                readStream.Close();
                readStream.Dispose();
            }
            if (writeStream != null)
            {
                writeStream.Close();
                writeStream.Dispose();
            }
            if (readHandle != null && !readHandle.IsInvalid)
            {
                readHandle.Close();
                readHandle.Dispose();
            }
            if (writeHandle != null && !writeHandle.IsInvalid)
            {
                writeHandle.Close();
                writeHandle.Dispose();
            }
            SetDeviceOpen(false);
        }
        /// <summary>
        /// Sends data as one output report: the report is OutputReportByteLength bytes, data goes
        /// from index 1 on, index 0 is set to 0x6 and unused tail bytes stay zero. With a 9-byte
        /// report length, up to 8 data bytes fit; 9 bytes throw before anything is written.
        /// </summary>
        public void WriteReport(byte[] data)
        {
            // Reserves one byte for the leading report byte, so the largest accepted data is
            // OutputReportByteLength - 1.
            if (data.Length > capabilities.OutputReportByteLength - 1)
            {
                throw new Exception(StringResources.StringTable.Decode(42294) + (capabilities.OutputReportByteLength - 1).ToString() + StringResources.StringTable.Decode(42358));
            }
            Byte[] report = new Byte[capabilities.OutputReportByteLength];
            System.Array.Copy(data, 0, report, 1, data.Length);
            report[0] = 0x6;
            if (writeStream.CanWrite)
            {
                // The full report length is written even when data is shorter, because the device
                // expects reports of exactly OutputReportByteLength bytes.
                writeStream.Write(report, 0, report.Length);
            }
            else
            {
                throw new Exception(StringResources.StringTable.Decode(42374));
            }
        }
        /// <summary>
        /// Like WriteReport, but data that is longer than the whole report returns without writing,
        /// and a failure from the stream write is rethrown as an exception with a string-table
        /// message.
        /// </summary>
        public void WriteReportQuietly(byte[] data, bool quiet)
        {
            if (data.Length > capabilities.OutputReportByteLength)
            {
                return;
            }
            Byte[] report = new Byte[capabilities.OutputReportByteLength];
            // Data is copied from index 0, so the first data byte lands in the report byte and is
            // then replaced by 0x6; with a 9-byte report length, 9 data bytes are accepted.
            System.Array.Copy(data, 0, report, 0, data.Length);
            report[0] = 0x6;
            if (writeStream.CanWrite)
            {
                try
                {
                    writeStream.Write(report, 0, report.Length);
                }
                catch (Exception)
                {
                    throw new Exception(StringResources.StringTable.Decode(42430));
                }
            }
            else
            {
                throw new Exception(StringResources.StringTable.Decode(42374));
            }
        }
        /// <summary>
        /// Starts the read loop: allocates one input report's worth of buffer and begins the first
        /// read, with OnReadCompleted as the callback that keeps the loop going.
        /// </summary>
        void BeginAsyncRead()
        {
            ReadBuffer = new Byte[capabilities.InputReportByteLength];
            if (readStream.CanRead)
            {
                readStream.BeginRead(ReadBuffer, 0, ReadBuffer.Length, OnReadCompleted, ReadBuffer);
            }
            else
            {
                throw new Exception(StringResources.StringTable.Decode(42472));
            }
        }
        /// <summary>
        /// Callback for each finished read: ends it, copies the report, starts the next read into
        /// the same buffer, then passes the copy to the listeners on the thread that completed the
        /// read.
        /// </summary>
        void OnReadCompleted(IAsyncResult result)
        {
            // EndRead must be called for every BeginRead. If the device has gone away, it throws
            // here and the read loop stops; the exception is caught so it does not end the process.
            try
            {
                readStream.EndRead(result);
            }
            catch (Exception)
            {
                return;
            }
            Byte[] report = (Byte[])ReadBuffer.Clone();
            if (readStream.CanRead)
            {
                // The next read is started before listeners are called, and it reuses the same
                // buffer, so the listeners get a copy of this report.
                readStream.BeginRead(ReadBuffer, 0, ReadBuffer.Length, OnReadCompleted, ReadBuffer);
            }
            else
            {
                // When the stream can no longer read, this throws before the listeners below run,
                // so the report just read is not delivered.
                throw new Exception(StringResources.StringTable.Decode(42472));
            }
            // The field is read once into a local so a concurrent Add or Remove cannot change the
            // chain between the null check and the call.
            ReportReceivedHandler handler = reportReceived;
            if (handler != null)
            {
                handler(report);
            }
        }
        /// <summary>
        /// Blocking read of one input report, sized InputReportByteLength; for example, a 65-byte
        /// length gives a 65-byte array with the report byte first.
        /// </summary>
        public Byte[] ReadReport()
        {
            if (asyncRead)
            {
                throw new Exception(StringResources.StringTable.Decode(42524));
            }
            Byte[] report = new Byte[capabilities.InputReportByteLength];
            if ((readStream != null))
            {
                // The byte count returned by Read is not checked, and when readStream is null no
                // read happens; in both cases the returned array keeps zeros where nothing was
                // read.
                readStream.Read(report, 0, report.Length);
            }
            return report;
        }
        /// <summary>
        /// Closes whatever is open, ignoring any close failure, and opens the last successfully
        /// opened path again.
        /// </summary>
        public void Reopen()
        {
            try
            {
                CloseHandles();
            }
            catch (Exception e)
            {
            }
            // Passes false for useAsyncRead, so after a reopen no read loop runs and reports must
            // be fetched with ReadReport.
            Open(devicePath, false);
        }
        /// <summary>
        /// Parses with NumberStyles.Integer into a double, so leading and trailing white space and
        /// a leading sign are allowed but decimal points and thousands separators are not: "-12"
        /// gives true, "1.5" gives false, and integers too large for long still parse.
        /// </summary>
        public static bool IsIntegerString(string text)
        {
            double value;
            return (double.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value));
        }

        /// <summary>
        /// The format string comes from the string table and the value is its only argument.
        /// </summary>
        public static String FormatHexValue(ushort value)
        {
            return string.Format(StringResources.StringTable.Decode(42658), value);
        }
        /// <summary>
        /// Summary of one device as filled by EnumerateDevices and Open; ids and version are
        /// widened from the Int16 attributes and the report lengths from the ushort capabilities.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct HidDeviceInfo
        {
            public string ManufacturerString;
            public string ProductString;
            public int Revision;
            public ushort VendorId;
            public ushort ProductId;
            public string DevicePath;
            public Int32 InputReportByteLength;
            public Int32 OutputReportByteLength;
            public ushort VersionNumber;
        }
        /// <summary>
        /// Managed form of the hid.dll attribute block: a size field followed by the vendor id,
        /// product id and version number.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DeviceAttributes
        {
            public Int32 Size;
            public Int16 VendorId;
            public Int16 ProductId;
            public Int16 VersionNumber;
        }
        /// <summary>
        /// Field order must match the native HIDP_CAPS layout, with 17 reserved ushorts between the
        /// feature report length and the counts, or every later field reads from the wrong offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct HidCapabilities
        {
            public ushort Usage;
            public ushort UsagePage;
            public ushort InputReportByteLength;
            public ushort OutputReportByteLength;
            public ushort FeatureReportByteLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
            public ushort[] Reserved;
            public ushort NumberLinkCollectionNodes;
            public ushort NumberInputButtonCaps;
            public ushort NumberInputValueCaps;
            public ushort NumberInputDataIndices;
            public ushort NumberOutputButtonCaps;
            public ushort NumberOutputValueCaps;
            public ushort NumberOutputDataIndices;
            public ushort NumberFeatureButtonCaps;
            public ushort NumberFeatureValueCaps;
            public ushort NumberFeatureDataIndices;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DeviceConfiguration
        {
            public uint Size;
            public uint Flags;
            public uint Mask;
            public uint Offset;
            public uint Count;

        }
        /// <summary>
        /// Listener signature; each call receives its own copy of one input report, including its
        /// first byte.
        /// </summary>
        public delegate void ReportReceivedHandler(byte[] message);

    }


}
