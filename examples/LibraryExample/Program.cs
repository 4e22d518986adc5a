using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DALRETIX.CodeKit.Utils;
using RenleRel;

namespace LibraryExample
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            // DALRETIX: encryption, hex, words, CRC
            var des = new DESEncryptionManager("0123456789ABCDEF", Encoding.UTF8);
            string cipher = des.Encrypt("hello device");
            Console.WriteLine("Encrypt: " + cipher);
            Console.WriteLine("Decrypt: " + des.Decrypt(cipher));
            byte[] command = { 0x5A, 0xE9, 0x01 };
            Console.WriteLine("Hex: " + command.HexArrayToString());
            Console.WriteLine("Bytes back: " + DataFormatUtils.StringToHexArray("5AE901").Count);
            Console.WriteLine("LOWORD/HIWORD of 0x12345678: 0x{0:X4} 0x{1:X4}", DataFormatUtils.LOWORD(0x12345678), DataFormatUtils.HIWORD(0x12345678));
            Console.WriteLine("CRC: 0x{0:X2}", SerialPortUtils.CalculateCRC(command));

            // DALRETIX: countdown
            var done = new ManualResetEvent(false);
            var timer = new CountDownTimer();
            timer.CountDownBegin += () => Console.WriteLine("Countdown begin");
            timer.CountDownTickArrived += n => Console.WriteLine("Countdown tick " + n);
            timer.CountDownEnd += () => { Console.WriteLine("Countdown end"); done.Set(); };
            timer.StartCountDown(100, 3);
            done.WaitOne();

            // DALRETIX: paths
            string source = Path.Combine(Path.GetTempPath(), "LibraryExample", "source", "logs");
            string target = Path.Combine(Path.GetTempPath(), "LibraryExample", "copy");
            Directory.CreateDirectory(source);
            Directory.CreateDirectory(target);
            File.WriteAllText(Path.Combine(source, "run.log"), "ok");
            PathUtils.CopyDirectory(Path.GetDirectoryName(source), target);
            Console.WriteLine("Copied: " + File.Exists(Path.Combine(target, "logs", "run.log")));
            Console.WriteLine("Directory name: " + PathUtils.GetDirectoryNameFromPath(source));

            // RenleRel: the segmented text box
            var box = new GARREREL_AutoTextBox();
            var form = new Form();
            form.Controls.Add(box);
            form.Show();
            box.SetText("AABBCCDDEEFF");
            Console.WriteLine("AutoTextBox text: " + box.Text);
            box.Mode = GARREREL_AutoTextBox.TextBoxInputMode.MACAddress;
            box.SetText("A1B2C3");
            box.InsertText("d4-e5");
            Console.WriteLine("MAC mode after inserting d4-e5: " + box.Text);
            form.Close();
        }
    }
}
