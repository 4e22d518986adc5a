/*
 * Holds fixed command byte sequences as shared static arrays for other code to send or compare.
 * Every array starts with the byte 6 and is two to five bytes long. The fields are independent
 * arrays except for the one alias noted below.
 */
namespace DeviceTables
{
    internal static class ByteTable
    {
        /// <summary>
        /// Each field holds one shared array and readonly fixes only the reference, so writing an
        /// element changes that sequence for every reader of the field.
        /// </summary>
        public static readonly byte[] Sequence01 = new byte[] { 6, 26, 255, 255, 255 };
        public static readonly byte[] StartTubeStream = new byte[] { 6, 27, 1, 255 };
        public static readonly byte[] StopTubeStream = new byte[] { 6, 28, 255, 255 };
        public static readonly byte[] KeepAlive = new byte[] { 6, 29, 255, 255 };
        /// <summary>
        /// The three mode setters share their first two bytes and differ only in the third.
        /// </summary>
        public static readonly byte[] SetMultiTouchMode = new byte[] { 6, 254, 236 };
        public static readonly byte[] SetPenPlus20Mode = new byte[] { 6, 254, 235 };
        public static readonly byte[] SetPen20Mode = new byte[] { 6, 254, 234 };
        public static readonly byte[] TouchModeQuery = new byte[] { 6, 174 };
        public static readonly byte[] StartReporting = new byte[] { 6, 251 };
        public static readonly byte[] StopReporting = new byte[] { 6, 252 };
        public static readonly byte[] FirmwareVersionQuery = new byte[] { 6, 233 };
        public static readonly byte[] Reset = new byte[] { 6, 229 };
        public static readonly byte[] EnterUpgrade = new byte[] { 6, 226 };
        public static readonly byte[] BurnPage = new byte[] { 6, 231 };
        public static readonly byte[] FirmwarePage = new byte[] { 6, 228 };
        /// <summary>
        /// Same bytes as FirmwarePage, so either field yields an equal command.
        /// </summary>
        public static readonly byte[] Sequence16 = new byte[] { 6, 228 };
        public static readonly byte[] UpgradeStatusQuery = new byte[] { 6, 230 };
        public static readonly byte[] Restart = new byte[] { 6, 224 };
        public static readonly byte[] FinishUpgrade = new byte[] { 6, 225 };
        /// <summary>
        /// UpgradeCommand is not a copy: it refers to the same array object as FinishUpgrade, so
        /// reference equality holds between them. FirmwarePage and Sequence16, by contrast, are two
        /// separate arrays with equal contents.
        /// </summary>
        public static readonly byte[] UpgradeCommand = FinishUpgrade;
        public static readonly byte[] ReadyQuery = new byte[] { 6, 33 };
        public static readonly byte[] KTProtect2Query = new byte[] { 6, 34 };
        public static readonly byte[] TouchOn = new byte[] { 6, 31 };
        public static readonly byte[] TouchOff = new byte[] { 6, 32 };
        public static readonly byte[] SerialNumberQuery = new byte[] { 6, 35 };
        public static readonly byte[] PenStatusQuery = new byte[] { 6, 36 };
    }
}
