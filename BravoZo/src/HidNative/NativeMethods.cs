/*
 * Declares the Win32 calls and structures needed to find HID devices through SetupAPI, open them
 * with CreateFile, read their attributes, capabilities and strings, and move reports with
 * overlapped ReadFile and WriteFile waited on through an event. The structs use sequential layout
 * so their marshalled sizes and field offsets match what the native calls fill in. Only imports
 * marked SetLastError leave an error code that Marshal.GetLastWin32Error can read. A static
 * constructor sets ClassIdentity once, before any member of the class is first used.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

namespace HidNative
{
    [StructLayout(LayoutKind.Auto,CharSet=CharSet.Unicode)]
    internal static class NativeMethods
    {
        /// <summary>
        /// Handles returned by CreateFile and CreateEvent are released through this call.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true, ExactSpelling = true)]
        internal static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// manualReset and initialState are passed as Win32 BOOL values, where any nonzero value
        /// means true. A null name marshals as a null pointer and creates an unnamed event. The
        /// call returns IntPtr.Zero on failure.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, EntryPoint = "CreateEvent")]
        internal static extern IntPtr CreateEvent(ref SecurityAttributes securityAttributes, int manualReset, int initialState, string name);

        /// <summary>
        /// On failure this returns INVALID_HANDLE_VALUE, which is -1, not zero. desiredAccess is
        /// unsigned so that access flags with the high bit set fit without overflow.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, EntryPoint = "CreateFile", CharSet = CharSet.Unicode)]
        internal static extern IntPtr CreateFile(string fileName, uint desiredAccess, int shareMode, ref SecurityAttributes securityAttributes, int creationDisposition, int flagsAndAttributes, IntPtr templateFile);

        /// <summary>
        /// The buffer is an unmanaged pointer that the caller allocates and frees. On a handle
        /// opened for overlapped I/O, a false result with ERROR_IO_PENDING means the read is still
        /// running.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "ReadFile")]
        internal static extern bool ReadFile(IntPtr hFile, IntPtr buffer, uint numberOfBytesToRead, out uint numberOfBytesRead, [In] ref System.Threading.NativeOverlapped overlapped);

        /// <summary>
        /// Returns 0 when the handle is signalled and 0x102 on timeout; passing -1 for milliseconds
        /// waits without limit.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "WaitForSingleObject", CharSet = CharSet.Unicode)]
        internal static extern uint WaitForSingleObject(IntPtr handle, int milliseconds);

        /// <summary>
        /// Cancels only the operation started with this same overlapped structure; completion is
        /// still collected afterwards through GetOverlappedResult.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "CancelIoEx", ExactSpelling = true)]
        internal static extern bool CancelIoEx(IntPtr hFile, ref System.Threading.NativeOverlapped lpOverlapped);

        /// <summary>
        /// With wait set to true this blocks until the operation ends; with false it returns false
        /// at once while the operation is incomplete.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetOverlappedResult", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern bool GetOverlappedResult(IntPtr hFile, [In] ref System.Threading.NativeOverlapped overlapped, out uint numberOfBytesTransferred, bool wait);

        /// <summary>
        /// SetLastError is set on this import, so after a failed overlapped write
        /// Marshal.GetLastWin32Error tells a pending write (ERROR_IO_PENDING) from a failed one.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "WriteFile", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern bool WriteFile(IntPtr hFile, byte[] buffer, uint numberOfBytesToWrite, out uint numberOfBytesWritten, [In] ref System.Threading.NativeOverlapped overlapped);

        /// <summary>
        /// memberIndex counts up from 0 until the call returns false past the last device.
        /// deviceInfoData.Size must first be set to the struct's marshalled size.
        /// </summary>
        [DllImport("setupapi.dll", CharSet = CharSet.Unicode, EntryPoint = "SetupDiEnumDeviceInfo")]
        internal static extern bool SetupDiEnumDeviceInfo(IntPtr deviceInfoSet, int memberIndex, ref NativeMethods.DeviceInfoData deviceInfoData);

        /// <summary>
        /// Frees the list that SetupDiGetClassDevs returned; the int result stands for a Win32
        /// BOOL.
        /// </summary>
        [DllImport("setupapi.dll", EntryPoint = "SetupDiDestroyDeviceInfoList", CharSet = CharSet.Unicode)]
        internal static extern int SetupDiDestroyDeviceInfoList(IntPtr deviceInfoSet);

        /// <summary>
        /// Because deviceInfoData is passed by ref it is never null, so only interfaces of that one
        /// device are enumerated.
        /// </summary>
        [DllImport("setupapi.dll", EntryPoint = "SetupDiEnumDeviceInterfaces", CharSet = CharSet.Unicode)]
        internal static extern bool SetupDiEnumDeviceInterfaces(IntPtr deviceInfoSet, ref DeviceInfoData deviceInfoData, ref Guid interfaceClassGuid, int memberIndex, ref NativeMethods.DeviceInterfaceData deviceInterfaceData);

        /// <summary>
        /// Returns INVALID_HANDLE_VALUE, that is -1, on failure; a null enumerator places no filter
        /// on the device source.
        /// </summary>
        [DllImport("setupapi.dll", CharSet = CharSet.Unicode, EntryPoint = "SetupDiGetClassDevs")]
        internal static extern IntPtr SetupDiGetClassDevs(ref Guid classGuid, string enumerator, IntPtr hwndParent, int flags);

        /// <summary>
        /// Passing IntPtr.Zero and a size of 0 makes the call fail but fills requiredSize, which
        /// tells how large a detail buffer is needed.
        /// </summary>
        [DllImport("setupapi.dll", EntryPoint = "SetupDiGetDeviceInterfaceDetail", CharSet = CharSet.Unicode)]
        internal static extern bool SetupDiGetDeviceInterfaceDetail(IntPtr deviceInfoSet, ref NativeMethods.DeviceInterfaceData deviceInterfaceData, IntPtr deviceInterfaceDetailData, int deviceInterfaceDetailDataSize, ref int requiredSize, IntPtr deviceInfoData);

        /// <summary>
        /// Fills the fixed-size struct directly; its marshalled size is 4 + 256 × 2 = 516 bytes,
        /// which is passed as the detail data size.
        /// </summary>
        [DllImport("setupapi.dll", EntryPoint = "SetupDiGetDeviceInterfaceDetail", CharSet = CharSet.Unicode)]
        internal static extern bool SetupDiGetDeviceInterfaceDetail(IntPtr deviceInfoSet, ref NativeMethods.DeviceInterfaceData deviceInterfaceData, ref NativeMethods.DeviceInterfaceDetail deviceInterfaceDetailData, int deviceInterfaceDetailDataSize, ref int requiredSize, IntPtr deviceInfoData);

        /// <summary>
        /// attributes.Size must be set to the marshalled size before the call; for HidAttributes
        /// that is 12 bytes (4 + 2 + 2 + 2, padded to 4-byte alignment).
        /// </summary>
        [DllImport("hid.dll", CharSet = CharSet.Unicode, EntryPoint = "HidD_GetAttributes")]
        internal static extern bool HidD_GetAttributes(IntPtr hidDeviceObject, ref NativeMethods.HidAttributes attributes);

        /// <summary>
        /// The first byte of reportBuffer selects the report ID, which is 0 when the device uses no
        /// IDs.
        /// </summary>
        [DllImport("hid.dll", CharSet = CharSet.Unicode, EntryPoint = "HidD_GetFeature")]
        internal static extern bool HidD_GetFeature(IntPtr hidDeviceObject, byte[] reportBuffer, int reportBufferLength);

        [DllImport("hid.dll", CharSet = CharSet.Unicode, EntryPoint = "HidD_GetInputReport")]
        internal static extern bool HidD_GetInputReport(IntPtr hidDeviceObject, byte[] reportBuffer, int reportBufferLength);

        /// <summary>
        /// Gives the HID interface class GUID that is passed to SetupDiGetClassDevs and
        /// SetupDiEnumDeviceInterfaces.
        /// </summary>
        [DllImport("hid.dll", CharSet = CharSet.Unicode, EntryPoint = "HidD_GetHidGuid")]
        internal static extern void HidD_GetHidGuid(ref System.Guid hidGuid);

        /// <summary>
        /// The pointer this returns is released with HidD_FreePreparsedData once HidP_GetCaps has
        /// read it.
        /// </summary>
        [DllImport("hid.dll", EntryPoint = "HidD_GetPreparsedData", CharSet = CharSet.Unicode)]
        internal static extern bool HidD_GetPreparsedData(IntPtr hidDeviceObject, ref IntPtr preparsedData);

        [DllImport("hid.dll", CharSet = CharSet.Unicode, EntryPoint = "HidD_FreePreparsedData")]
        internal static extern bool HidD_FreePreparsedData(IntPtr preparsedData);

        [DllImport("hid.dll", CharSet = CharSet.Unicode, EntryPoint = "HidD_SetFeature")]
        internal static extern bool HidD_SetFeature(IntPtr hidDeviceObject, byte[] reportBuffer, int reportBufferLength);

        [DllImport("hid.dll", EntryPoint = "HidD_SetOutputReport", CharSet = CharSet.Unicode)]
        internal static extern bool HidD_SetOutputReport(IntPtr hidDeviceObject, byte[] reportBuffer, int reportBufferLength);

        /// <summary>
        /// Returns an NTSTATUS code rather than a bool, so success is checked against
        /// HIDP_STATUS_SUCCESS.
        /// </summary>
        [DllImport("hid.dll", EntryPoint = "HidP_GetCaps", CharSet = CharSet.Unicode)]
        internal static extern int HidP_GetCaps(IntPtr preparsedData, ref NativeMethods.HidCapabilities capabilities);

        /// <summary>
        /// bufferLength is in bytes; the buffer receives a null-terminated UTF-16 string that
        /// decodes with Encoding.Unicode.
        /// </summary>
        [DllImport("hid.dll", EntryPoint = "HidD_GetProductString", CharSet = CharSet.Unicode)]
        internal static extern bool HidD_GetProductString(IntPtr hidDeviceObject, byte[] buffer, int bufferLength);

        [DllImport("hid.dll", EntryPoint = "HidD_GetManufacturerString", CharSet = CharSet.Unicode)]
        internal static extern bool HidD_GetManufacturerString(IntPtr hidDeviceObject, byte[] buffer, int bufferLength);

        [DllImport("hid.dll", EntryPoint = "HidD_GetSerialNumberString", CharSet = CharSet.Unicode)]
        internal static extern bool HidD_GetSerialNumberString(IntPtr hidDeviceObject, byte[] buffer, int bufferLength);

        /// <summary>
        /// The GUID is built from fixed numeric parts, and together with the version number it is
        /// stored in ClassIdentity.
        /// </summary>
        static NativeMethods()
        {
            ClassIdentity = new GuidVersion()
            {
                Identifier = new Guid(1410045054u, 35648, 17852, 168, 162, 106, 11, 137, 76, 189, 162),
                Version = 4u,
            };
        }

        /// <summary>
        /// Length should hold the marshalled size, which is 24 bytes in a 64-bit process and 12 in
        /// a 32-bit one, because bool marshals as a 4-byte BOOL.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct SecurityAttributes
        {
            public int Length;

            public IntPtr SecurityDescriptor;

            public bool InheritHandle;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct GuidVersion
        {
            public System.Guid Identifier;

            public uint Version;
        }

        internal static GuidVersion ClassIdentity;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct HidAttributes
        {
            internal int Size;

            internal ushort VendorId;

            internal ushort ProductId;

            internal short VersionNumber;
        }

        /// <summary>
        /// Marshals to 28 bytes in a 32-bit process and 32 in a 64-bit one, because the trailing
        /// IntPtr is 8-byte aligned.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct DeviceInfoData
        {
            internal int Size;

            internal Guid ClassGuid;

            internal int DevInst;

            internal IntPtr Reserved;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct DeviceInterfaceData
        {
            internal int Size;

            internal Guid InterfaceClassGuid;

            internal int Flags;

            internal IntPtr Reserved;
        }

        /// <summary>
        /// Thirty-two 16-bit fields make 64 bytes, matching the native capabilities layout; the
        /// report byte lengths include the report ID byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct HidCapabilities
        {
            internal short Usage;

            internal short UsagePage;

            internal short InputReportByteLength;

            internal short OutputReportByteLength;

            internal short FeatureReportByteLength;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
            internal short[] Reserved;

            internal short NumberLinkCollectionNodes;

            internal short NumberInputButtonCaps;

            internal short NumberInputValueCaps;

            internal short NumberInputDataIndices;

            internal short NumberOutputButtonCaps;

            internal short NumberOutputValueCaps;

            internal short NumberOutputDataIndices;

            internal short NumberFeatureButtonCaps;

            internal short NumberFeatureValueCaps;

            internal short NumberFeatureDataIndices;
        }

        /// <summary>
        /// DevicePath holds at most 255 characters plus a terminator; a longer path does not fit in
        /// this struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct DeviceInterfaceDetail
        {
            internal int Size;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            internal string DevicePath;
        }
    }
}
