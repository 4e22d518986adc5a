/*
 * Tests firmware handling through reflection and real temporary files: page counting, header and
 * KO-file parsing, the window's flash action with nothing loaded, and a short send-then-flash
 * against a device image. The helpers build the inputs. TempFile writes bytes to a fresh temporary
 * path. FirmwareFile places an ASCII header at offset 69632 of an otherwise zero image. NewForm
 * sets the ZH language resources once per process and then builds Form_Main. WithDialogs closes,
 * from a 200 ms timer, every form other than Form_Main that a handler opens, so a handler that
 * waits on a message box still returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DeviceControl;
using DetectionLauncher;
using Xunit;

namespace BravoZo.Tests
{
    public class FirmwareTests
    {
        /// <summary>
        /// Selects instance non-public members, used for the UpdatePageCount and FlashFirmware
        /// calls made by reflection.
        /// </summary>
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        static string TempFile(byte[] data)
        {
            // The GUID in "N" format is 32 hex digits with no hyphens, so each call writes a
            // distinct file and tests do not overwrite each other's images.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".bin");
            File.WriteAllBytes(path, data);
            return path;
        }

        // A firmware image: the 13 header bytes sit at offset 69632.
        static string FirmwareFile(string header)
        {
            // The 64 bytes past the offset leave room for the 13 header bytes and some tail, so
            // reads of the header stay inside the file.
            var data = new byte[69632 + 64];
            Encoding.ASCII.GetBytes(header).CopyTo(data, 69632);
            return TempFile(data);
        }

        static Form_Main NewForm()
        {
            // The language parameter is process-wide: only the first form sets it, and later calls
            // reuse it. SetLanguageParam is non-public, so it is reached by reflection.
            if (Startup.GetLanguageParam() == null)
                typeof(Startup).GetMethod("SetLanguageParam", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] {
                    Localization.LanguageResources.GetInstance(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "S40586"), Localization.LanguageResources.LanguageCode.ZH) });
            return new Form_Main();
        }

        // Runs a handler that opens message boxes: each is closed after its caption is noted.
        static List<string> WithDialogs(Action handler)
        {
            var captions = new List<string>();
            // This is the Windows Forms timer, whose Tick runs on the UI thread. It can fire while
            // handler blocks only because a modal message box pumps that thread's messages.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // The matching forms are copied with ToList first, because closing a form changes
                // Application.OpenForms while it is being enumerated.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !(f is Form_Main)).ToList())
                {
                    captions.Add(form.Text);
                    form.Close();
                }
            };
            timer.Start();
            handler();
            timer.Stop();
            return captions;
        }

        /// <summary>
        /// 112 bytes is exactly 2 pages of 56. 113 bytes needs a third, partial page, so the count
        /// is 3.
        /// </summary>
        [Theory]
        [InlineData(112, 2)]
        [InlineData(113, 3)]
        public void PageCountRoundsUpToWhole56BytePages(int length, int pages)
        {
            // DataLength is set directly, and the private UpdatePageCount derives PageCount from
            // it.
            var tester = new FirmwareUpgrader("PhysicsReadRawData") { DataLength = length };
            typeof(FirmwareUpgrader).GetMethod("UpdatePageCount", Private).Invoke(tester, null);
            Assert.Equal(pages, tester.PageCount);
        }

        [Fact]
        public void FirmwareHeaderIsCheckedAndKOVersionComesFromTheTail()
        {
            // A file that ends before the header cannot give the three fields.
            Assert.Throws<ArgumentOutOfRangeException>(() => Utils.GetFirmwareInfo(TempFile(new byte[100])));
            // A header whose leading field fails the version check throws a plain Exception, and
            // its message is compared exactly.
            var badVersion = Assert.Throws<Exception>(() => Utils.GetFirmwareInfo(FirmwareFile("V1.00_M32_15_")));
            Assert.Equal("S244V1.00", badVersion.Message);
            // A version that passes reaches the size check; the size pattern is a hidden string
            // (placeholder "S300") that no two-character size matches, so this header fails there.
            var size = Assert.Throws<Exception>(() => Utils.GetFirmwareInfo(FirmwareFile("S2240_M32_15_")));
            // The size failure has its own message, which shows the check stopped there and not at
            // the version.
            Assert.Equal("S31615", size.Message);

            // A KO buffer of 7 bytes is refused, while 8 bytes parse and give the version shown.
            Assert.Throws<Exception>(() => Utils.GetKOFileInfo(new byte[7]));
            Assert.Equal("S172S200", Utils.GetKOFileInfo(new byte[8]).Version);
        }

        [Fact]
        public void FlashFirmwareWithNoDataWarnsAndSendsNothing()
        {
            using (var form = NewForm())
            {
                bool busy = false;
                // The busy flag records whether the tester ever started work. It must stay false
                // when there is nothing to flash.
                form.GetTester().AddBusyStarted(() => busy = true);
                var flash = typeof(Form_Main).GetMethod("FlashFirmware", Private);
                // Exactly one dialog opens, captioned Title_Info, and it is closed by WithDialogs.
                Assert.Equal(new[] { "Title_Info" }, WithDialogs(() => flash.Invoke(form, null)));
                Assert.False(busy);
                // DataLength stays 0, so no data was loaded into the tester.
                Assert.Equal(0, form.GetTester().DataLength);
            }
        }

        [Fact]
        public void FileUnderTenPagesIsSentAndFlashedWhole()
        {
            // The test checks what was written by reading back the file at this path.
            string image = DeviceTests.DeviceImage;
            var tester = new FirmwareUpgrader("PhysicsReadRawData");
            tester.SetDevicePath(DeviceTests.FindDevice());
            var results = new List<bool>();
            // Connection results and completion both append to the same list, so two successful
            // steps give two trues.
            tester.AddConnectionResultChanged(results.Add);
            tester.AddCompleted(results.Add);
            // Three pages, under the ten that progress counts in: sent as a KO file, then flashed.
            byte[] data = Enumerable.Range(0, 150).Select(i => (byte)i).ToArray();
            tester.SendFile(data).Wait();
            Assert.Equal(data, File.ReadAllBytes(image).Take(150));
            // The image is emptied so that the second comparison proves the flash wrote the data
            // again, not that the earlier send left it there.
            File.WriteAllBytes(image, new byte[0]);
            tester.FlashS2100B0Fw(data).Wait();
            Assert.Equal(data, File.ReadAllBytes(image).Take(150));
            Assert.Equal(new[] { true, true }, results);
        }
    }
}
