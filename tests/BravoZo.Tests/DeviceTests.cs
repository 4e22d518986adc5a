using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BravoZo.CSFiles;
using DeviceControl;
using GARREREL.TouchDeviceTools.Core.HID;
using HIDTouchDevice;
using Xunit;

namespace BravoZo.Tests
{
    /// <summary>
    /// Jobs 3 and 4: the device's reports reach the tester's handlers and the main window's banner
    /// and device info. Reports are the bytes a device would send; only the HID layer's own cases
    /// go through the device stand-in.
    /// </summary>
    public class DeviceTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);

        static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Any).Invoke(o, args);

        // The tester as Form_Main creates it: with the first of its device path filters.
        static FirmwareUpgrader NewTester() =>
            new FirmwareUpgrader(((List<string>)typeof(Form_Main).GetField("devicePaths", Any).GetValue(null))[0]);

        // What the tester's read loop does with a report: every handler whose prefix starts it gets it.
        static void Receive(FirmwareUpgrader tester, params byte[] report)
        {
            foreach (HIDDeviceAsyncReadHandler handler in Get<List<HIDDeviceAsyncReadHandler>>(tester, "readHandlers"))
                if (report.Take(handler.MatchBytes.Count()).SequenceEqual(handler.MatchBytes))
                    handler.Handler(report);
        }

        static Form_Main NewWindow()
        {
            if (DetectionLauncher.Startup.GetLanguageParam() == null)
                typeof(DetectionLauncher.Startup).GetMethod("SetLanguageParam", Any).Invoke(null, new object[] {
                    Localization.LanguageResources.GetInstance(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "S40586"), Localization.LanguageResources.LanguageCode.EN) });
            // The window's event log goes to log4net, which the program's start sets up.
            if (typeof(DetectionLauncher.Startup).GetField("g_Log", Any).GetValue(null) == null)
                typeof(DetectionLauncher.Startup).GetMethod("SetLogger", Any).Invoke(null, new[] {
                    Type.GetType("log4net.LogManager, log4net").GetMethod("GetLogger", new[] { typeof(Type) }).Invoke(null, new object[] { typeof(DeviceTests) }) });
            var form = new Form_Main();
            Assert.NotEqual(IntPtr.Zero, form.Handle); // Invoke needs the handle; the window is not shown
            return form;
        }

        [Fact]
        public void ChipPlatformReportSetsPlatformAndShowsIt()
        {
            using (Form_Main form = NewWindow())
            {
                FirmwareUpgrader tester = form.GetTester();
                tester.AddChipPlatformChanged((Action<ChipPlatform?>)Delegate.CreateDelegate(typeof(Action<ChipPlatform?>), form, "ShowChipInfo"));
                Receive(tester, 6, 0xAB);
                Assert.Null(tester.GetChipPlatform());
                Receive(tester, 6, 0xAB, 1);
                Assert.Equal(ChipPlatform.PLATFORM_MSC, tester.GetChipPlatform());
                Assert.Equal("PLATFORM_MSC", Get<Label>(form, "chipPlatformLabel").Text);
                Receive(tester, 6, 0xAB, 2);
                Assert.Equal(ChipPlatform.PLATFORM_HID, tester.GetChipPlatform());
                Assert.Equal("PLATFORM_HID", Get<Label>(form, "labelSideChipPlatform").Text);
            }
        }

        [Fact]
        public void SerialNumberReportShowsInMessageLabelAndShortOneIsDropped()
        {
            using (Form_Main form = NewWindow())
            {
                FirmwareUpgrader tester = form.GetTester();
                tester.AddErrorReceived((Action<string>)Delegate.CreateDelegate(typeof(Action<string>), form, "SetMessageText"));
                Receive(tester, 6, 0x23, 0x12, 0x34);
                Assert.Equal("", Get<Label>(form, "MessageLabel").Text);
                Receive(tester, 6, 0x23, 0x12, 0x34, 0x56);
                // The serial's format and the label's prefix are hidden strings.
                Assert.Equal("S3932S43642", Get<Label>(form, "MessageLabel").Text);
                Assert.Equal("S43642", Get<string>(tester, "serialNumber"));
            }
        }

        [Fact]
        public void ModelReadyAndPenStatusReportsSetTheirValuesAndShortOnesAreDropped()
        {
            FirmwareUpgrader tester = NewTester();
            var statuses = new List<PressureSensitivePenStatusEnum?>();
            tester.AddPenStatusChanged(statuses.Add);
            Receive(tester, 6, 0xAC, 3);
            Receive(tester, 6, 0x21);
            Receive(tester, 6, 0x24);
            Assert.Equal("", tester.GetTpDevice().TouchDeviceModel);
            Assert.Empty(statuses);

            Receive(tester, 6, 0xAC, 3, 2);
            Assert.Equal("S43316", tester.GetTpDevice().TouchDeviceModel);
            Receive(tester, 6, 0x21, 1);
            Assert.True(Get<bool>(tester, "ready"));
            Receive(tester, 6, 0x21, 2);
            Assert.False(Get<bool>(tester, "ready"));
            Receive(tester, 6, 0x24, 4);
            Receive(tester, 6, 0x24, 9);
            Receive(tester, 6, 0x24, 1);
            Assert.Equal(new PressureSensitivePenStatusEnum?[] { PressureSensitivePenStatusEnum.Paring, PressureSensitivePenStatusEnum.Connected }, statuses);
        }

        [Theory]
        [InlineData(new byte[] { 6, 0xE9, 0, 0, 0, 0, 0, 0, 5, 1, 2, 0 }, "5S17001S17002")]
        [InlineData(new byte[] { 6, 0xE9, 0, 0, 0, 0, 0, 1, 5, 1, 2, 0 }, "15S17001S17002")]
        [InlineData(new byte[] { 6, 0xE9, 0, 0, 0, 0, 0, 1, 5, 1, 2 }, null)]
        public async Task FirmwareVersionReportCompletesTheProbesWait(byte[] report, string version)
        {
            FirmwareUpgrader tester = NewTester();
            var wait = new TaskCompletionSource<string>();
            tester.GetType().GetField("getFirmwareVersionTask", Any).SetValue(tester, wait);
            Receive(tester, report);
            Assert.Equal(version != null, wait.Task.IsCompleted);
            if (version != null)
                Assert.Equal(version, await wait.Task);
        }

        [Theory]
        [InlineData(DeviceStatus.Scanning, "S2234", "Orange")]
        [InlineData(DeviceStatus.FlowControl, "S2274", "DarkGreen")]
        [InlineData(DeviceStatus.FirmwareUpgrade, "S2446", "DarkOrange")]
        [InlineData(DeviceStatus.Failed, "S2306", "Orange")]
        public void BannerShowsTheStatusAtLeast300WideInTheBottomRightCorner(DeviceStatus status, string text, string colour)
        {
            using (Form_Main form = NewWindow())
            {
                Panel banner = Get<Panel>(form, "panelRight");
                Label label = Get<Label>(form, "labelBanner");
                Control content = Get<Control>(form, "contentPanel");
                Call(form, "ApplyStatus", status);
                Assert.Equal(0, content.Controls.GetChildIndex(banner));
                Assert.Equal(text, label.Text);
                Assert.Equal(colour, banner.BackColor.Name);
                Assert.Equal(300, banner.Width);
                Assert.Equal(new Point(content.Width - 300, content.Height - banner.Height), banner.Location);

                // A status without its own text keeps the label; a wide one widens the banner.
                label.Text = new string('W', 60);
                Call(form, "ApplyStatus", DeviceStatus.Firmware);
                Assert.Equal(colour, banner.BackColor.Name);
                Assert.Equal(label.Width + 40, banner.Width);
                Assert.True(banner.Width > 300);
                Assert.Equal(new Point(content.Width - banner.Width, content.Height - banner.Height), banner.Location);
            }
        }

        [Fact]
        public void DeviceLostShowsNotFoundExceptDuringFirmwareUpgrade()
        {
            using (Form_Main form = NewWindow())
            {
                DeviceWatching.HidDeviceWatcher watcher = form.GetDeviceWatcher();
                watcher.DeviceLost += (Action)Delegate.CreateDelegate(typeof(Action), form, "StartDeviceScan");
                Action lost = Get<Action>(watcher, "DeviceLost");
                form.SetSequenceRunning(true);
                lost();
                Assert.False(form.GetSequenceRunning());
                Assert.Equal("S2446", Get<Label>(form, "labelBanner").Text);

                Call(form, "ApplyStatus", DeviceStatus.FlowControl);
                FieldInfo mode = form.GetType().GetField("currentTestMode", Any);
                mode.SetValue(form, Enum.Parse(mode.FieldType, "FirmwareUpgrade"));
                lost();
                Assert.Equal("S2274", Get<Label>(form, "labelBanner").Text);
            }
        }

        internal static readonly string DeviceImage = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "device.image");

        // The device stand-in (it reads its file once per run), at a path no watcher filter matches
        // (so no window of the other tests connects to it) and found as the enumerator finds it:
        // after a restart it has a new path.
        internal static string FindDevice()
        {
            if (Environment.GetEnvironmentVariable("BRAVOZO_DEVICE") == null)
            {
                string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "device.tests");
                File.WriteAllText(file, @"path = \\?\hid#vid_1a86&pid_e2e3#tests" + "\nimage = " + DeviceImage + "\nupgrade_ack = 1\nupgrade_status = 1\n");
                Environment.SetEnvironmentVariable("BRAVOZO_DEVICE", file);
            }
            HIDDevicePath found = null;
            SpinWait.SpinUntil(() => (found = HIDDeviceEnumerator.EnumerateDevicePath().FirstOrDefault()) != null, 10000);
            return found.Path;
        }

        static HIDDevice OpenDevice() => HIDDevice.Open(FindDevice());

        [Fact]
        public async Task ReadWithoutTimeoutFromARemovedDeviceFailsInsteadOfHanging()
        {
            using (HIDDevice device = OpenDevice())
            {
                device.Write(new byte[] { 6, 0xE0 }, TimeSpan.FromMilliseconds(300)); // restart: the device leaves
                Task read = Task.Run(() => device.Read());
                Assert.Same(read, await Task.WhenAny(read, Task.Delay(5000)));
                Assert.True(read.IsFaulted);
            }
        }

        [Fact]
        public void CloseThenDisposeLeavesADeviceOpenedSinceWorking()
        {
            HIDDevice first = OpenDevice();
            first.Close();
            using (HIDDevice second = OpenDevice())
            {
                first.Dispose();
                second.Write(new byte[] { 6, 0xAE }, TimeSpan.FromMilliseconds(300));
                Assert.Equal(new byte[] { 6, 0xAE }, second.Read(TimeSpan.FromSeconds(1)).Data.Take(2));
            }
        }

        [Fact]
        public void WriteThatFailsThrowsInsteadOfReportingSuccess()
        {
            using (HIDDevice device = OpenDevice())
            {
                device.Close();
                Assert.ThrowsAny<Exception>(() => device.Write(new byte[] { 6, 0xAE }, TimeSpan.FromMilliseconds(300)));
            }
        }
    }
}
