using System;
using System.Threading;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Windows.Forms;
using DeviceControl;
using Xunit;

namespace BravoZo.Tests
{
    /// <summary>
    /// The signal test through the tester as Form_Main joins it, fed with the tube stream reports
    /// the device sends: {6, 0x1B, type, seq, count, payload}.
    /// </summary>
    public class SignalTestTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        // X middle/left/right 22 tubes each, then Y middle/left/right 19 each.
        const int Tubes = 3 * 22 + 3 * 19;

        // ProcessTubeSignals names weak tubes in the language the program loaded at start.
        static SignalTestTests() =>
            typeof(DetectionLauncher.Startup).GetMethod("SetLanguageParam", Any).Invoke(null, new object[] { Localization.LanguageResources.GetInstance(
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "S40586"), Localization.LanguageResources.LanguageCode.EN) });

        static object Call(object target, string name, params object[] args) =>
            target.GetType().GetMethod(name, Any).Invoke(target, args);

        static T Field<T>(object target, string name) => (T)target.GetType().GetField(name, Any).GetValue(target);

        static void Report(FirmwareUpgrader tester, byte type, byte seq, params byte[] payload) =>
            Call(tester, "HandleReport", new object[] { new byte[] { 6, 0x1B, type, seq, (byte)payload.Length }.Concat(payload).ToArray() });

        /// <summary>Sends a frame of 200s, except the given (tube, value) pairs, in 16-byte chunks.</summary>
        static void Frame(FirmwareUpgrader tester, params int[] weak)
        {
            byte[] frame = Enumerable.Repeat((byte)200, Tubes).ToArray();
            for (int i = 0; i < weak.Length; i += 2)
                frame[weak[i]] = (byte)weak[i + 1];
            for (int seq = 0; seq * 16 < Tubes; seq++)
                Report(tester, 0, (byte)seq, frame.Skip(seq * 16).Take(16).ToArray());
        }

        [Fact]
        public void HandleReportAssemblesInSequenceAndDropsOutOfOrderUntilSequenceZero()
        {
            using (var form = new Form_Main())
            {
                var tester = form.GetTester();
                byte[] buffer = Field<byte[]>(tester, "receiveBuffer");
                Report(tester, 0, 0, 1, 2);
                Report(tester, 0, 1, 3, 4);
                Assert.Equal(new byte[] { 1, 2 }, buffer.Skip(0).Take(2));
                Assert.Equal(new byte[] { 3, 4 }, buffer.Skip(16).Take(2));

                // Chunk 2 is lost: 3 and 4 are dropped, and so is any report of another type.
                Report(tester, 0, 3, 9, 9);
                Report(tester, 0, 4, 9, 9);
                Report(tester, 1, 0, 9, 9);
                Assert.Equal(new byte[] { 1, 0, 0 }, new[] { buffer[0], buffer[48], buffer[64] });

                // Sequence 0 restarts the frame.
                Report(tester, 0, 0, 5, 6);
                Report(tester, 0, 1, 7, 8);
                Assert.Equal(new byte[] { 5, 6 }, buffer.Skip(0).Take(2));
                Assert.Equal(new byte[] { 7, 8 }, buffer.Skip(16).Take(2));
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(true, 5, 36)]
        [InlineData(true, 5, 39, 70, 35)]
        [InlineData(false, 5, 34)]
        [InlineData(false, 5, 39, 70, 20)]
        [InlineData(false, 5, 39, 17, 39, 70, 39)]
        public void ProcessTubeSignalsPassesOnlyAFrameWithAtMostTwoWeakTubesAllAtLeast35(bool passed, params int[] weak)
        {
            using (var form = new Form_Main())
            {
                var tester = form.GetTester();
                var told = new List<bool?>();
                tester.SetResultHandler(told.Add);
                Frame(tester, weak);
                Call(tester, "ProcessTubeSignals");
                Call(tester, "ProcessTubeSignals");
                Assert.Equal(passed, tester.GetLastResult());
                // The same result again is not passed on, so the window's alarm loop is not restarted.
                Assert.Equal(new bool?[] { passed }, told);
            }
        }

        [Fact]
        public void WeakTubesAreNamedByBoardAndPositionAndRecorded()
        {
            using (var form = new Form_Main())
            {
                var tester = form.GetTester();
                string named = null;
                tester.AddWarningReceived(text => named = text);
                tester.StartRecording();
                try
                {
                    // Tubes 5 and 17 of the X middle group; tube 70 is the fifth of the Y middle group.
                    Frame(tester, 5, 10, 17, 10, 70, 10);
                    Call(tester, "ProcessTubeSignals");
                }
                finally
                {
                    tester.StopRecording();
                }

                Assert.False(tester.GetLastResult());
                Assert.Equal(new[] { "S429641S431586S43184", "S429641S4315818S43184", "S432141S431585S43184", "" },
                    named.Split(new[] { Environment.NewLine }, StringSplitOptions.None));
                string folder = Path.GetFullPath("S43244");
                string file = Directory.GetFiles(folder).OrderBy(File.GetLastWriteTime).Last();
                string[] lines = File.ReadAllLines(file);
                Directory.Delete(folder, true);
                Assert.Equal(3, lines.Length);
                Assert.EndsWith("AXIS:Horizontal, DIRECTION:Middle, INDEX:6, VALUE:10", lines[0]);
                Assert.EndsWith("AXIS:Vertical, DIRECTION:Middle, INDEX:5, VALUE:10", lines[2]);
            }
        }

        [Theory]
        [InlineData(true, true, true, true, false, "PASS")]
        [InlineData(false, true, true, false, true, "NG")]
        [InlineData(false, true, false, true, true, "NG")]
        [InlineData(false, false, true, false, false, "NG")]
        [InlineData(null, true, true, true, false, "NG")]
        public void OnTestCompletedSetsThePictureAndTheAlarm(bool? result, bool signalPage, bool sound, bool alarmBefore, bool alarmAfter, string picture)
        {
            using (var form = new Form_Main())
            {
                var mode = typeof(Form_Main).GetField("currentTestMode", Any);
                mode.SetValue(form, Enum.Parse(mode.FieldType, signalPage ? "SignalTest" : "DeviceInfo"));
                form.EnableNGSound = sound;
                var alarm = Field<SoundPlayer>(form, "alarmPlayer");
                // The program loads its alarm by a hidden name, so it has no stream here; Mono's
                // player never stops spinning on a missing stream, so the test gives it the NG sound.
                alarm.Stream = Properties.Resources.Sound_NG;
                var stopped = typeof(SoundPlayer).GetField("stopped", Any);
                // Mono's looping player misses a Stop that comes before its start has settled.
                if (alarmBefore) { alarm.PlayLooping(); Thread.Sleep(200); } else alarm.Stop();
                try
                {
                    Call(form, "OnTestCompleted", result);
                    // Its looping thread marks the player started only once it runs.
                    Thread.Sleep(200);
                    Assert.Equal(alarmAfter, !(bool)stopped.GetValue(alarm));
                }
                finally
                {
                    Thread.Sleep(200);
                    alarm.Stop();
                }

                var image = (Bitmap)Field<PictureBox>(form, "pictureResult").Image;
                Assert.Equal(((Bitmap)Properties.Resources.ResourceManager.GetObject(picture)).GetPixel(0, 0), image.GetPixel(0, 0));
            }
        }
    }
}
