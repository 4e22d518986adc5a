namespace DeviceControl
{
    /// <summary>
    /// The connected touch panel as the firmware page and the charts see it
    /// (FirmwareUpgrader.GetTpDevice). TouchDeviceModel is the model the device reports (0xAC); the
    /// counts and size are filled by nothing yet.
    /// </summary>
    internal class TpDevice
    {
        public int RxCount;
        public int TxCount;
        public int GhostIndexCount;
        public int MutualIndexCount;
        public int SelfRxCount;
        public int SelfTxCount;
        public string TouchDeviceModel = "";
        public int TouchSize;
    }
}
