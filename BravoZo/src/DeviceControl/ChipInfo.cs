namespace DeviceControl
{
    /// <summary>
    /// Chip identification shown on the device info page (FirmwareUpgrader.GetChipInfo). No reply
    /// handler fills it yet, so it holds its defaults.
    /// </summary>
    internal class ChipInfo
    {
        public string PartId = "";
        public string ProductCode = "";
        public string ProductSubCode = "";
        public int DateCode;
        public int TestCodeA;
        public int TestCodeB;
        public string Note = "";
        public int ResultCode;
    }
}
