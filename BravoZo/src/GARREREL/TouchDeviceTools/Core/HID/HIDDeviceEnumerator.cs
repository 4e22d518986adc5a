/*
 * Lists the device paths of HID interfaces that are present, using the SetupAPI and HID native
 * calls. The HID class GUID is fetched once and cached in a static field. EnumerateDevicePath
 * opens a device info set filtered by that GUID, then walks each device and each of its interfaces
 * in nested loops. For each interface it asks GetDevicePath for the path string and lazily yields
 * a HIDDevicePath built from it. Because the method is an iterator, no native call runs until the
 * caller starts enumerating.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using HidNative;

namespace GARREREL.TouchDeviceTools.Core.HID
{
    public static class HIDDeviceEnumerator
    {
        private const int DIGCF_PRESENT = 0x02;
        private const int DIGCF_DEVICEINTERFACE = 0x10;

        /// <summary>
        /// Guid.Empty marks "not fetched yet"; the first ClassGuid read fills it from
        /// HidD_GetHidGuid and later reads reuse it.
        /// </summary>
        private static Guid _classGuid = Guid.Empty;
        private static Guid ClassGuid
        {
            get
            {
                if (_classGuid.Equals(Guid.Empty))
                {
                    NativeMethods.HidD_GetHidGuid(ref _classGuid);
                }
                return _classGuid;
            }
        }

        // USB HID 設備遍歷器
        public static IEnumerable<HIDDevicePath> EnumerateDevicePath()
        {
            Guid classGuid = ClassGuid;
            // DIGCF_PRESENT limits the set to connected devices, and DIGCF_DEVICEINTERFACE makes
            // the GUID be read as an interface class rather than a setup class.
            IntPtr deviceInfoSet = NativeMethods.SetupDiGetClassDevs(ref classGuid, null, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);

            // A result of -1 is the invalid handle value; in that case the sequence ends empty
            // without yielding anything.
            if ((deviceInfoSet.ToInt64() != -1L))
            {
                // The list is released however the caller's loop ends: at the last device, on a
                // break or early stop, or when its body throws.
                try
                {
                    NativeMethods.DeviceInfoData deviceInfoData = CreateDeviceInfoData();
                    int i = 0;
                    // The index counts up from 0, and the call returns false once it passes the
                    // last device, which ends the outer loop.
                    while (NativeMethods.SetupDiEnumDeviceInfo(deviceInfoSet, i, ref deviceInfoData))
                    {
                        i++;
                        NativeMethods.DeviceInterfaceData interfaceData = new NativeMethods.DeviceInterfaceData();
                        // The native call needs Size set to the struct's own size before it fills
                        // the struct.
                        interfaceData.Size = Marshal.SizeOf(interfaceData);

                        int j = 0;
                        // j restarts at 0 for every device, so each device's interfaces are
                        // numbered on their own.
                        while (NativeMethods.SetupDiEnumDeviceInterfaces(deviceInfoSet, ref deviceInfoData, ref classGuid, j, ref interfaceData))
                        {
                            j++;

                            // This can be null when the detail call fails; the HIDDevicePath built
                            // from it then reports VID and PID as -1.
                            string devicePath = GetDevicePath(deviceInfoSet, interfaceData);

                            // yield return the device
                            yield return new HIDDevicePath(devicePath);
                        }
                    }
                }
                finally
                {
                    NativeMethods.SetupDiDestroyDeviceInfoList(deviceInfoSet);
                }
            }
        }

        /// <summary>
        /// Builds an empty device info struct whose Size field is already set, as the enumeration
        /// call requires.
        /// </summary>
        private static NativeMethods.DeviceInfoData CreateDeviceInfoData()
        {
            NativeMethods.DeviceInfoData data = new NativeMethods.DeviceInfoData();
            data.Size = Marshal.SizeOf(data);
            data.DevInst = 0;
            data.ClassGuid = Guid.Empty;
            data.Reserved = IntPtr.Zero;
            return data;
        }

        /// <summary>
        /// Uses the usual two-call pattern: the first call only writes the needed size into
        /// bufferSize, and the second fills the struct using that size.
        /// </summary>
        private static string GetDevicePath(IntPtr deviceInfoSet, NativeMethods.DeviceInterfaceData deviceInterfaceData)
        {
            int bufferSize = 0;

            // Determine the required size of the device path buffer
            NativeMethods.SetupDiGetDeviceInterfaceDetail(deviceInfoSet, ref deviceInterfaceData, IntPtr.Zero, 0, ref bufferSize, IntPtr.Zero);

            // Set the deviceDetailData structure to an appropriate size for this system.
            NativeMethods.DeviceInterfaceDetail deviceDetailData = new NativeMethods.DeviceInterfaceDetail();
            // This is the size of the struct's fixed header, not of the whole buffer: on 32-bit it
            // is 4 plus one character (6 with 2-byte chars), and on 64-bit it is 8 because of
            // alignment.
            deviceDetailData.Size = IntPtr.Size == 4 ? (4 + Marshal.SystemDefaultCharSize) : 8;
            // Retrieve the device interface detail data (device path).
            if (NativeMethods.SetupDiGetDeviceInterfaceDetail(deviceInfoSet, ref deviceInterfaceData, ref deviceDetailData, bufferSize, ref bufferSize, IntPtr.Zero))
            {
                // Success!
                return deviceDetailData.DevicePath;
            }

            // Failure :(
            return null;
        }
    }
}
