/*
 * Computes a one-byte serial checksum: 0xFF minus the low 8 bits of the sum of the bytes.
 */
using System.Collections.Generic;
using System.Linq;

namespace DALRETIX.CodeKit.Utils
{
    public static class SerialPortUtils
    {
        /// <summary>
        /// 计算校验码
        /// </summary>
        /// <param name="commandList"></param>
        /// <returns></returns>
        public static byte CalculateCRC(IEnumerable<byte> commandList)
        {
            // The bytes are summed as int and the cast keeps the low byte: {0x10, 0xF5} sums to
            // 0x105, which gives 0x05 and a checksum of 0xFA.
            return (byte)(0xFF - (0xFF & ((byte)commandList.Sum(i => i))));
        }
    }
}
