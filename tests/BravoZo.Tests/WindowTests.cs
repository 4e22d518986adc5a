/*
 * Tests Form_Main as Startup.Main builds it, reaching private fields and handlers by reflection
 * through Get and Call. NewWindow repeats Main's language and logger setup only when it is still
 * missing, then shows the window and pumps messages. DismissingMessageBoxes closes message boxes
 * from a 50 ms timer so handlers that show them return. Settings checks reload Settings.Default,
 * so they compare what was saved, not what is held in memory. The collection definition at the end
 * keeps this class from running in parallel with others.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BravoZo.Properties;
using DetectionLauncher;
using RenleRel;
using Xunit;

namespace BravoZo.Tests
{
    /// <summary>
    /// Jobs 2, 9, 12 and 13: the side buttons and pages, the file name row, the NG sound toggle,
    /// the settings dialog and the close with its shutdown step, through Form_Main as the program
    /// builds it. No device is present. Runs alone: closing the window ends with Application.Exit,
    /// which closes every open form in the process.
    /// </summary>
    [Collection("WindowTests")]
    public class WindowTests
    {
        /// <summary>
        /// Covers every instance and static member, public or not, so both private fields and
        /// handlers resolve.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Reads a field by name and casts it. A wrong name or type throws, which fails the test.
        /// </summary>
        static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);

        /// <summary>
        /// Invokes a method by name. The argument count must match the method's parameters, or
        /// Invoke throws.
        /// </summary>
        static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Any).Invoke(o, args);

        // The language object and logger Startup.Main sets before it builds the window.
        static Form_Main NewWindow()
        {
            // Skips setup when an earlier window already set it; the language and logger are
            // process-wide.
            if (Startup.GetLanguageParam() == null)
                typeof(Startup).GetMethod("SetLanguageParam", Any).Invoke(null, new object[] {
                    Localization.LanguageResources.GetInstance(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "S40586"), Localization.LanguageResources.LanguageCode.EN) });
            // The logger comes from log4net's LogManager.GetLogger(Type), found by reflection and
            // passed to the non-public SetLogger.
            if (typeof(Startup).GetField("g_Log", Any).GetValue(null) == null)
                typeof(Startup).GetMethod("SetLogger", Any).Invoke(null, new[] {
                    Type.GetType("log4net.LogManager, log4net").GetMethod("GetLogger", new[] { typeof(Type) }).Invoke(null, new object[] { typeof(WindowTests) }) });
            var form = new Form_Main();
            form.Show();
            // Lets pending show and layout messages run before the tests read control state.
            Application.DoEvents();
            return form;
        }

        // Runs an action whose message box would wait for a click: the box is closed as soon as it shows.
        static void DismissingMessageBoxes(Action action)
        {
            var timer = new Timer { Interval = 50 };
            // Only forms whose type name contains "MessageBox" are closed. They are copied with
            // ToList first, because closing changes OpenForms during enumeration.
            timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList()) f.Close(); };
            timer.Start();
            // The timer is disposed even if the action throws, so it cannot go on closing forms in
            // later tests.
            try { action(); } finally { timer.Dispose(); }
        }

        [Theory]
        [InlineData("DeviceInfo")]
        [InlineData("SignalTest")]
        [InlineData("FirmwareUpgrade")]
        [InlineData("TouchDeviceSettings")]
        [InlineData("PressureSensitivePenSettings")]
        public void SideButtonShowsOnlyItsPageAndSelectsOnlyItself(string mode)
        {
            using (Form_Main form = NewWindow())
            {
                // The handler receives the mode's button as sender, as a real click would give it.
                Call(form, "TargetModuleSelectButton_Click", Get<GARREREL_ProgressButton>(form, "TargetModuleSelectButton_" + mode), EventArgs.Empty);
                // Pages are found by the "_ModulePages" part of their names. There must be exactly
                // five, one per mode in the data above.
                Control[] pages = Get<Panel>(form, "contentPanel").Controls.Cast<Control>().Where(c => c.Name.Contains("_ModulePages")).ToArray();
                Assert.Equal(5, pages.Length);
                // Exactly one page is visible, and it is the one named after the mode.
                Assert.Equal(new[] { mode + "_ModulePages" }, pages.Where(c => c.Visible).Select(c => c.Name));
                Assert.Equal(new[] { "TargetModuleSelectButton_" + mode },
                    Get<TableLayoutPanel>(form, "layoutSide").Controls.OfType<GARREREL_ProgressButton>().Where(b => b.Selected).Select(b => b.Name));
            }
        }

        [Fact]
        public void FileNameShowsTheNameAndAnEmptyNameShowsTheEmptyIcon()
        {
            using (Form_Main form = NewWindow())
            {
                // The firmware upgrade page is opened first, since the file name row sits on it.
                Call(form, "TargetModuleSelectButton_Click", Get<GARREREL_ProgressButton>(form, "TargetModuleSelectButton_FirmwareUpgrade"), EventArgs.Empty);
                Call(form, "ShowFileName", "fw.bin");
                Assert.Equal("fw.bin", Get<Label>(form, "fileNameLabel").Text);
                // The same name appears in two labels.
                Assert.Equal("fw.bin", Get<Label>(form, "labelFileName").Text);
                Assert.True(Get<Label>(form, "fileNameLabel").Visible);
                Assert.False(Get<PictureBox>(form, "emptyIcon").Visible);
                // With a name present, the action row is enabled.
                Assert.True(Get<TableLayoutPanel>(form, "actionLayout").Enabled);
                Assert.False(Get<GARREREL_ProgressButton>(form, "TertiaryButton").Enabled); // no firmware image loaded
                // An empty name reverses the state: the icon shows, the label hides and the
                // actions are disabled.
                Call(form, "ShowFileName", "");
                Assert.True(Get<PictureBox>(form, "emptyIcon").Visible);
                Assert.False(Get<Label>(form, "fileNameLabel").Visible);
                Assert.False(Get<TableLayoutPanel>(form, "actionLayout").Enabled);
            }
        }

        [Fact]
        public void NgSoundToggleSavesTheSetting()
        {
            using (Form_Main form = NewWindow())
            {
                bool before = form.EnableNGSound;
                // Two toggles flip the setting and then restore it, so the saved value ends as the
                // test found it.
                foreach (bool expected in new[] { !before, before })
                {
                    Call(form, "ToggleNGSound", null, EventArgs.Empty);
                    Assert.Equal(expected, form.EnableNGSound);
                    Assert.Equal(expected, Get<ToolStripMenuItem>(form, "menuItemEnableNgSound").Checked);
                    // Reload rereads stored settings, so the check sees what the toggle persisted.
                    Settings.Default.Reload();
                    Assert.Equal(expected, Settings.Default.EnableNGSound);
                }
            }
        }

        [Fact]
        public void SettingsDialogSaveAndRestoreDefaultsReachTesterWindowAndSettings()
        {
            using (Form_Main form = NewWindow())
            using (var dialog = new Form_Debug())
            {
                // Shown with the window as owner. Its interval box starts from the window's
                // running signalTimer interval.
                dialog.Show(form);
                Assert.Equal(form.signalTimer.Interval.ToString(), Get<GARREREL_AutoTextBox>(dialog, "textBox_UIUpdateInterval").Text);
                Get<GARREREL_AutoTextBox>(dialog, "textBox_UIUpdateInterval").SetText("250");
                Get<GARREREL_AutoTextBox>(dialog, "textBox_BrokenTubThreshold").SetText("33");
                Get<GARREREL_AutoTextBox>(dialog, "textBox_PenSignalLowerBound").SetText("150");
                // The save handler opens a message box, which the helper closes.
                DismissingMessageBoxes(() => Call(dialog, "button_Ps_Click", null, EventArgs.Empty));
                Settings.Default.Reload();
                // The values reach the running timer, the tester and the window, as well as the
                // saved settings.
                Assert.Equal(new[] { 250, 33, 150 }, new[] { form.signalTimer.Interval, form.GetTester().GetBrokenTubThreshold(), form.PressureSensitivePenSignalLowerBound });
                Assert.Equal(new[] { 250, 33, 150 }, new[] { Settings.Default.TubeTestDataUIUpdateInterval, Settings.Default.BrokenTubThreshold, Settings.Default.PressureSensitivePenSignalValueLowerBound });

                // Restoring defaults gives 300, 40 and 160 everywhere, and the dialog's own pen
                // box is updated to match.
                DismissingMessageBoxes(() => Call(dialog, "button_Ns_Click", null, EventArgs.Empty));
                Settings.Default.Reload();
                Assert.Equal(new[] { 300, 40, 160 }, new[] { form.signalTimer.Interval, form.GetTester().GetBrokenTubThreshold(), form.PressureSensitivePenSignalLowerBound });
                Assert.Equal(new[] { 300, 40, 160 }, new[] { Settings.Default.TubeTestDataUIUpdateInterval, Settings.Default.BrokenTubThreshold, Settings.Default.PressureSensitivePenSignalValueLowerBound });
                Assert.Equal("160", Get<GARREREL_AutoTextBox>(dialog, "textBox_PenSignalLowerBound").Text);
            }
        }

        [Fact]
        public void SettingsDialogSaveWithANumberPastInt32AppliesAndSavesNothing()
        {
            using (Form_Main form = NewWindow())
            using (var dialog = new Form_Debug())
            {
                dialog.Show(form);
                Settings.Default.Reload();
                // Snapshots of the saved and running values, so the test can show neither set
                // changes.
                int[] saved = { Settings.Default.TubeTestDataUIUpdateInterval, Settings.Default.BrokenTubThreshold, Settings.Default.PressureSensitivePenSignalValueLowerBound };
                int[] running = { form.signalTimer.Interval, form.GetTester().GetBrokenTubThreshold(), form.PressureSensitivePenSignalLowerBound };
                // A valid change sits beside the overflowing one, to prove that not even the valid
                // field is applied.
                Get<GARREREL_AutoTextBox>(dialog, "textBox_UIUpdateInterval").SetText((running[0] + 1).ToString());
                // 9999999999 is larger than Int32.MaxValue (2147483647).
                Get<GARREREL_AutoTextBox>(dialog, "textBox_BrokenTubThreshold").SetText("9999999999");
                DismissingMessageBoxes(() => Call(dialog, "button_Ps_Click", null, EventArgs.Empty));
                Settings.Default.Reload();
                Assert.Equal(running, new[] { form.signalTimer.Interval, form.GetTester().GetBrokenTubThreshold(), form.PressureSensitivePenSignalLowerBound });
                Assert.Equal(saved, new[] { Settings.Default.TubeTestDataUIUpdateInterval, Settings.Default.BrokenTubThreshold, Settings.Default.PressureSensitivePenSignalValueLowerBound });
                // The dialog stays open after the refused save.
                Assert.False(dialog.IsDisposed);
            }
        }

        [Fact]
        public void CloseRunsTheShutdownStepOnceAndRefusesASecondCloseMeanwhile()
        {
            // The window is not in a using block, because closing it disposes it.
            Form_Main form = NewWindow();
            int shutdowns = 0;
            // Counts log lines ending in "doBreed()", one for each time the shutdown step runs.
            Action<string> count = line => { if (line.EndsWith("doBreed()")) shutdowns++; };
            Startup.AddLogListener(count);
            try
            {
                form.Close();
                // The second Close arrives while the first is still pending.
                form.Close();
                // The first Close does not dispose the window at once; the shutdown step runs
                // first.
                Assert.False(form.IsDisposed);
                var clock = Stopwatch.StartNew();
                while (!form.IsDisposed && clock.ElapsedMilliseconds < 5000) Application.DoEvents();
                // Messages are pumped for up to 5 seconds until disposal, and then the step must
                // have run exactly once.
                Assert.True(form.IsDisposed);
                Assert.Equal(1, shutdowns);
            }
            finally { Startup.RemoveLogListener(count); }
        }
    }

    /// <summary>
    /// DisableParallelization stops this collection from running alongside any other test
    /// collection.
    /// </summary>
    [CollectionDefinition("WindowTests", DisableParallelization = true)]
    public class WindowTestsCollection { }
}
