/*
 * Tests Startup's language loading, logging and crash handlers against a fresh temporary folder
 * per test. The constructor points the data folder, log file and log4net config into that folder
 * before InitCommonLog runs, and Dispose deletes the folder with everything written to it.
 * Non-public static Startup members are reached through Call. ShippedFolder is the language folder
 * that sits beside the test binaries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DetectionLauncher;
using Localization;
using StringResources;
using Xunit;

namespace BravoZo.Tests
{
    public class StartupTests : IDisposable
    {
        /// <summary>
        /// The folder name comes from StringTable.Decode and is used as returned.
        /// </summary>
        private static readonly string ShippedFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringTable.Decode(40586));
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder name.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Looks up a non-public static Startup method by name and invokes it with no target.
        /// </summary>
        private static object Call(string name, params object[] args) =>
            typeof(Startup).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);

        // Main's log setup: data folder, log file, log4net config, logger
        public StartupTests()
        {
            // The folder is created before any path points into it, so later log writes find it in
            // place.
            Directory.CreateDirectory(folder);
            Startup.SetDataFolder(folder);
            Call("SetLogFilePath", Path.Combine(folder, Startup.GetLogFileName()));
            Call("SetConfigFilePath", Path.Combine(folder, "log4net.config"));
            // InitCommonLog runs last, after both the log file path and the config path are set.
            Call("InitCommonLog");
        }

        /// <summary>
        /// The recursive delete also removes the log file and config that the test wrote.
        /// </summary>
        public void Dispose() => Directory.Delete(folder, true);

        [Fact]
        public void LanguageFileIsLoadedAndLooksUpKeys()
        {
            var language = LanguageResources.GetInstance(ShippedFolder, LanguageResources.LanguageCode.EN);
            Assert.True(File.Exists(language.GetLoadedFilePath()));
            // In the shipped file, the key RS1069 maps to the text "RS1069".
            Assert.Equal("RS1069", language.GetString(Res.RS1069));
            // An unknown key throws ArgumentException instead of returning a fallback value.
            Assert.Throws<ArgumentException>(() => language.GetString("RS0000"));
            // Translate returns this English sentence unchanged.
            Assert.Equal("Cannot find the file.", language.Translate("Cannot find the file."));
        }

        [Fact]
        public void SwitchingLanguageNeedsItsFile()
        {
            // File names are the language code plus a suffix from the string table. Only EN is
            // copied, so ZH starts out missing.
            string en = Path.Combine(folder, "EN" + StringTable.Decode(22)), zh = Path.Combine(folder, "ZH" + StringTable.Decode(22));
            File.Copy(Path.Combine(ShippedFolder, "EN" + StringTable.Decode(22)), en);
            // The non-public constructor builds an instance bound to the temporary folder, apart
            // from the shared one that GetInstance returns.
            var language = (LanguageResources)Activator.CreateInstance(typeof(LanguageResources), BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { folder, LanguageResources.LanguageCode.EN }, null);
            // Switching to the missing ZH file throws. The next three checks show EN stays loaded
            // and still answers.
            Assert.Throws<ArgumentException>(() => language.Language = LanguageResources.LanguageCode.ZH);
            Assert.Equal(LanguageResources.LanguageCode.EN, language.Language);
            Assert.Equal(en, language.GetLoadedFilePath());
            Assert.Equal("RS1069", language.GetString(Res.RS1069));
            // A minimal ZH file with a single key is enough for the switch to succeed.
            File.WriteAllText(zh, "<LanguageResources><RS1069>ZH</RS1069></LanguageResources>");
            language.Language = LanguageResources.LanguageCode.ZH;
            Assert.Equal(zh, language.GetLoadedFilePath());
            Assert.Equal("ZH", language.GetString(Res.RS1069));
        }

        [Fact]
        public void LogInfoReachesBufferAndListeners()
        {
            var first = new List<string>();
            var second = new List<string>();
            Action<string> firstListener = first.Add, secondListener = second.Add;
            Startup.AddLogListener(firstListener);
            Startup.AddLogListener(secondListener);
            Startup.LogInfo("line one");
            // After this removal, only the second listener hears "line two".
            Startup.RemoveLogListener(firstListener);
            Startup.LogInfo("line two");
            Startup.RemoveLogListener(secondListener);
            // Both lines reach LogBuffer, each behind a prefix taken from
            // StringTable.Decode(2702).
            Assert.Contains(StringTable.Decode(2702) + "line one", Startup.LogBuffer.ToString());
            Assert.Contains(StringTable.Decode(2702) + "line two", Startup.LogBuffer.ToString());
            Assert.Single(first);
            Assert.EndsWith("line one", first[0]);
            // The second listener stayed for both calls, so it holds two entries.
            Assert.Equal(2, second.Count);
            Assert.EndsWith("line two", second[1]);
        }

        [Fact]
        public void LogErrorCarriesTheExceptionDetails()
        {
            Exception error;
            // The exception is thrown rather than just built, so its stack trace names this test
            // method, which the loop below checks for.
            try { throw new InvalidOperationException("outer", new IOException("inner")); }
            catch (Exception ex) { error = ex; }
            var lines = new List<string>();
            Action<string> listener = lines.Add;
            Startup.AddLogListener(listener);
            Startup.LogError(error, "where it failed");
            Startup.RemoveLogListener(listener);
            // One LogError call produces one listener line carrying the message, both exception
            // types and texts, and the trace.
            string line = Assert.Single(lines);
            foreach (string part in new[] { "where it failed", "System.InvalidOperationException", "outer", "System.IO.IOException", "inner", nameof(LogErrorCarriesTheExceptionDetails) })
                Assert.Contains(part, line);
            // The same line is also appended to LogBuffer.
            Assert.Contains(line, Startup.LogBuffer.ToString());
        }

        [Theory]
        [InlineData("CurrentDomain_UnhandledException")]
        [InlineData("Application_ThreadException")]
        public void CrashHandlerAppendsARecordToTheLogFile(string handler)
        {
            // the folder removed while running is made again; a second crash adds a second record
            Directory.Delete(folder, true);
            var crash = new ApplicationException("crash");
            // The two handlers take different event-argument types, and each wraps the same
            // exception.
            object args = handler.StartsWith("Current") ? (object)new UnhandledExceptionEventArgs(crash, true) : new System.Threading.ThreadExceptionEventArgs(crash);
            // Handlers are static and receive a null sender.
            Call(handler, null, args);
            Call(handler, null, args);
            // Splitting on the separator plus "crash" turns two records into three pieces: the
            // text before the first record and the text after each one.
            string[] records = File.ReadAllText(Startup.LogFilePath()).Split(new[] { StringTable.Decode(39420) + "crash" }, StringSplitOptions.None);
            Assert.Equal(3, records.Length);
        }
    }
}
