/*
 * Converts between numeric and byte forms: it splits a 32-bit value into its 16-bit halves and
 * converts byte sequences to and from hex text. HexArrayToString is an extension method over any
 * byte sequence, and StringToHexArray parses either packed hex pairs or separator-delimited
 * tokens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DALRETIX.CodeKit.Utils
{
    public static class DataFormatUtils
    {
        /// <summary>
        /// 返回目标数据的低16位
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static UInt16 LOWORD(UInt32 data)
        {
            // The narrowing cast drops the upper 16 bits, so 0x12345678 gives 0x5678.
            return (UInt16)data;
        }

        /// <summary>
        /// 返回目标数据的高16位
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static UInt16 HIWORD(UInt32 data)
        {
            // The shift moves the high half down before the cast, so 0x12345678 gives 0x1234.
            return unchecked((UInt16)(data >> 16));
        }

        /// <summary>
        /// 将16进制数组转换为字符串
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string HexArrayToString(this IEnumerable<byte> data, bool useUpperCase = true, bool addHexPrefix = true, string interval = " ")
        {
            StringBuilder strBuilder = new StringBuilder();
            int count = 0;
            foreach (byte b in data)
            {
                if (addHexPrefix)
                    strBuilder.Append("0x");
                if (useUpperCase)
                {
                    // PadLeft keeps every byte two digits wide: 0x0A formats as "A" and becomes
                    // "0A".
                    strBuilder.Append(b.ToString("X").PadLeft(2, '0'));
                }
                else
                {
                    strBuilder.Append(b.ToString("x").PadLeft(2, '0'));
                }

                count++;

                // data.Count() enumerates the sequence again for each byte, and the separator is
                // left out only after the last one; with the defaults, {1, 255} gives "0x01 0xFF".
                if (count != data.Count() && !string.IsNullOrEmpty(interval))
                    strBuilder.Append(interval);
            }
            return strBuilder.ToString().Trim();
        }

        /// <summary>
        /// 将16进制字符串转换为字节数组
        /// </summary>
        /// <param name="strData"></param>
        /// <param name="seperator"></param>
        /// <returns></returns>
        public static List<byte> StringToHexArray(string strData, string seperator = "")
        {
            // Null or empty input throws instead of returning an empty list.
            if (string.IsNullOrEmpty(strData))
                throw new ArgumentNullException("string data is null");
            List<byte> hexArray = new List<byte>();

            if (string.IsNullOrEmpty(seperator))
            {
                // Without a separator the text is read two characters at a time, and an odd length
                // leaves a last character that is parsed alone, so "ABC" gives {0xAB, 0x0C}.
                for (int i = 0; i < strData.Length; i += 2)
                {
                    string hexByte = "";
                    if (i + 1 >= strData.Length)
                    {
                        hexByte = strData.Substring(i, 1);
                    }
                    else
                    {
                        hexByte = strData.Substring(i, 2);
                    }
                    hexArray.Add(Convert.ToByte(hexByte, 16));
                }
            }
            else
            {
                // Empty tokens are dropped, so "0A,,0B" with "," gives {0x0A, 0x0B}; each token
                // must be hex that fits in a byte, or Convert.ToByte throws.
                var dataArray = strData.Split(new string[] { seperator }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var hexByte in dataArray)
                {
                    hexArray.Add(Convert.ToByte(hexByte, 16));
                }
            }
            return hexArray;
        }
    }
}
