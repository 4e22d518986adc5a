namespace DeviceTables
{
    /// <summary>
    /// Fixed command sequences sent to the device. Every sequence starts with the byte 6. Arrays
    /// are shared and writable, so callers must not modify them in place.
    /// </summary>
    internal static class ByteTable
    {
        /// <summary>
        /// Five bytes long; the other sequences hold two to four bytes, so readers of these fields
        /// must not assume a fixed length.
        /// </summary>
        public static readonly byte[] Sequence01 = new byte[] { 6, 26, 255, 255, 255 };
        public static readonly byte[] Sequence02 = new byte[] { 6, 27, 1, 255 };
        public static readonly byte[] Sequence03 = new byte[] { 6, 28, 255, 255 };
        public static readonly byte[] Sequence04 = new byte[] { 6, 29, 255, 255 };
        public static readonly byte[] Sequence05 = new byte[] { 6, 254, 236 };
        public static readonly byte[] Sequence06 = new byte[] { 6, 254, 235 };
        public static readonly byte[] Sequence07 = new byte[] { 6, 254, 234 };
        public static readonly byte[] Sequence08 = new byte[] { 6, 174 };
        public static readonly byte[] Sequence09 = new byte[] { 6, 251 };
        public static readonly byte[] Sequence10 = new byte[] { 6, 252 };
        public static readonly byte[] Sequence11 = new byte[] { 6, 233 };
        public static readonly byte[] Sequence12 = new byte[] { 6, 229 };
        public static readonly byte[] Sequence13 = new byte[] { 6, 226 };
        public static readonly byte[] Sequence14 = new byte[] { 6, 231 };
        public static readonly byte[] Sequence15 = new byte[] { 6, 228 };
        /// <summary>
        /// Same bytes as Sequence15, so either field yields an equal command.
        /// </summary>
        public static readonly byte[] Sequence16 = new byte[] { 6, 228 };
        public static readonly byte[] Sequence17 = new byte[] { 6, 230 };
        public static readonly byte[] Sequence18 = new byte[] { 6, 224 };
        public static readonly byte[] Sequence19 = new byte[] { 6, 225 };
        public static readonly byte[] UpgradeCommand = Sequence19;
        public static readonly byte[] Sequence20 = new byte[] { 6, 33 };
        public static readonly byte[] Sequence21 = new byte[] { 6, 34 };
        public static readonly byte[] Sequence22 = new byte[] { 6, 31 };
        public static readonly byte[] Sequence23 = new byte[] { 6, 32 };
        public static readonly byte[] Sequence24 = new byte[] { 6, 35 };
        public static readonly byte[] Sequence25 = new byte[] { 6, 36 };
    }
}
