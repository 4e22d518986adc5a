using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using DALRETIX.CodeKit.Utils;
using Xunit;

namespace BravoZo.Tests
{
    public class DalretixTests
    {
        [Fact]
        public void DesDecryptReturnsMessageAndWrongKeyFails()
        {
            var des = new DESEncryptionManager("0123456789ABCDEF", Encoding.UTF8);
            string cipher = des.Encrypt("touch screen 触摸");
            Assert.Equal("touch screen 触摸", des.Decrypt(cipher));
            var wrong = new DESEncryptionManager("FEDCBA9876543210", Encoding.UTF8);
            Assert.ThrowsAny<CryptographicException>(() => wrong.Decrypt(cipher));
        }

        [Fact]
        public void HexConvertsBothWays()
        {
            byte[] data = { 0x0A, 0xFF, 0x10 };
            Assert.Equal("0x0A 0xFF 0x10", data.HexArrayToString());
            Assert.Equal("0aff10", data.HexArrayToString(false, false, ""));
            Assert.Equal(data, DataFormatUtils.StringToHexArray("0AFF10"));
            Assert.Equal(data, DataFormatUtils.StringToHexArray("0A-FF-10", "-"));
            Assert.Equal(data, DataFormatUtils.StringToHexArray(data.HexArrayToString(addHexPrefix: false), " "));
        }

        [Fact]
        public void LowordAndHiwordSplitTheValue()
        {
            Assert.Equal(0x5678, DataFormatUtils.LOWORD(0x12345678));
            Assert.Equal(0x1234, DataFormatUtils.HIWORD(0x12345678));
        }

        [Fact]
        public void CrcOfKnownBytes()
        {
            Assert.Equal(0xF9, SerialPortUtils.CalculateCRC(new byte[] { 0x01, 0x02, 0x03 }));
            Assert.Equal(0xFE, SerialPortUtils.CalculateCRC(new byte[] { 0xFF, 0x02 }));
        }

        [Fact]
        public void CountDownRaisesBeginTicksAndEnd()
        {
            var events = new List<string>();
            var ended = new ManualResetEventSlim();
            var timer = new CountDownTimer();
            timer.CountDownBegin += () => events.Add("begin");
            timer.CountDownTickArrived += n => events.Add("tick " + n);
            timer.CountDownEnd += () => { events.Add("end"); ended.Set(); };
            timer.StartCountDown(20, 3);
            Assert.True(ended.Wait(5000));
            Assert.Equal(new[] { "begin", "tick 1", "tick 2", "end" }, events);
        }

        [Fact]
        public void CopyDirectoryCopiesNestedTree()
        {
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string src = Path.Combine(root, "src"), dest = Path.Combine(root, "dest");
            Directory.CreateDirectory(Path.Combine(src, "a", "b"));
            File.WriteAllText(Path.Combine(src, "top.txt"), "1");
            File.WriteAllText(Path.Combine(src, "a", "b", "deep.txt"), "2");
            Directory.CreateDirectory(dest);
            PathUtils.CopyDirectory(src, dest);
            Assert.Equal("1", File.ReadAllText(Path.Combine(dest, "top.txt")));
            Assert.Equal("2", File.ReadAllText(Path.Combine(dest, "a", "b", "deep.txt")));
            // a folder with files only, into a folder that does not exist yet
            PathUtils.CopyDirectory(Path.Combine(src, "a", "b"), Path.Combine(root, "flat"));
            Assert.Equal("2", File.ReadAllText(Path.Combine(root, "flat", "deep.txt")));
            Directory.Delete(root, true);
        }

        [Fact]
        public void DirectoryNameIsLastPathSegment()
        {
            Assert.Equal("logs", PathUtils.GetDirectoryNameFromPath(@"C:\data\logs\"));
            Assert.Equal("logs", PathUtils.GetDirectoryNameFromPath("/var/data/logs"));
        }
    }
}
