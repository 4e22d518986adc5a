/*
 * Bundles a HID device's attributes and capabilities, both set once by the constructor and read
 * back through properties.
 */
namespace GARREREL.TouchDeviceTools.Core.HID
{
    // HID 设备标识信息,包含设备属性和能力。
    public class DeviceInfo
    {
        /// <summary>
        /// Both fields are readonly, so a DeviceInfo keeps the pair it was built with.
        /// </summary>
        private readonly HidDeviceAttributes                   _attributes;
        private readonly HidDeviceCapabilities                 _capabilities;

        // 设备属性属性,返回 HidDeviceAttributes。
        public HidDeviceAttributes Attributes => _attributes;

        // 设备能力属性,返回 HidDeviceCapabilities。
        public HidDeviceCapabilities Capabilities => _capabilities;

        // 构造函数,初始化设备属性和能力。
        public DeviceInfo(HidDeviceAttributes attributes, HidDeviceCapabilities capabilities)
        {
            _attributes = attributes;
            _capabilities = capabilities;
        }
    }
}
