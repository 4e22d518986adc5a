using System;
using HidNative;

namespace GARREREL.TouchDeviceTools.Core.HID
{
    /// <summary>
    /// Read-only snapshot of the native HID attribute structure (vendor, product, version). It can
    /// only be built inside this assembly.
    /// </summary>
    public class HidDeviceAttributes
    {
        internal HidDeviceAttributes(NativeMethods.HidAttributes attributes)
        {
            VendorId = attributes.VendorId;
            ProductId = attributes.ProductId;
            VersionNumber = attributes.VersionNumber;
        }

        public UInt16 VendorId { get; private set; }
        public UInt16 ProductId { get; private set; }
        public Int16 VersionNumber { get; private set; }
    }
}
