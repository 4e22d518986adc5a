/*
 * Starts the Windows Forms application: it picks a data folder, writes a log4net configuration
 * file there, hooks global exception handlers, chooses the UI language and runs the main form.
 * Static fields hold the folder, log and config paths, the logger and the language resources, and
 * Main, the exception handlers and the public logging methods all share them. Order matters: the
 * paths are set before InitCommonLog builds the config, and LogInfo/LogError depend on the logger
 * that it creates. Each log message goes to log4net, to the in-memory LogBuffer and to any
 * listeners registered through AddLogListener.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using DetectionLauncher;
using System.Globalization;
using System.Threading;
using Serilog;
using System.Xml.Linq;
using System.Windows.Forms;
using StringResources;

namespace DetectionLauncher
{
    internal static class Startup
    {
        /// <summary>
        /// Stays null until Main constructs the form, so both exception handlers check it before
        /// showing a warning.
        /// </summary>
        static BravoZo.Form_Main form_Main;//主界面
        static string m_DataFolder;
        static Localization.LanguageResources m_LanguageParam;

        private static readonly string m_LogFileName = StringTable.Decode(40510);

        private static readonly string m_AppName = StringTable.Decode(40586);

        //日志文件路径
        private static string m_LogFilePath;

        //配置文件路径
        private static string m_ConfigFilePath;

        //添加外部日志信息
        public static StringBuilder LogBuffer = new StringBuilder();

        //log4net日志对象
        private static log4net.ILog g_Log;

        //添加外部日志委托
        private static Action<string> g_ExLogEvent;

        //获取日志文件名称
        internal static string GetLogFileName()
        {
            return m_LogFileName;
        }

        //获取系统数据存储根路径
        internal static string DataFolder()
        {
            return m_DataFolder;
        }

        //设置系统数据存储根路径
        internal static void SetDataFolder(string path)
        {
            m_DataFolder = path;
        }

        //获取日志文件路径
        internal static string LogFilePath()
        {
            return m_LogFilePath;
        }

        //设置日志文件路径
        private static void SetLogFilePath(string filePath)
        {
            m_LogFilePath = filePath;
        }

        //获取中英切换语言参数
        internal static Localization.LanguageResources GetLanguageParam()
        {
            return m_LanguageParam;
        }

        //设置中英切换语言参数
        private static void SetLanguageParam(Localization.LanguageResources param)
        {
            m_LanguageParam = param;
        }

        //获取配置文件路径
        internal static string ConfigFilePath()
        {
            return m_ConfigFilePath;
        }

        //设置配置文件路径
        private static void SetConfigFilePath(string filePath)
        {
            m_ConfigFilePath = filePath;
        }

        //获取日志写入对象
        private static log4net.ILog GetLogger()
        {
            return g_Log;
        }

        //设置日志写入对象
        private static void SetLogger(log4net.ILog log)
        {
            g_Log = log;
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for COM-based features
        /// such as clipboard and common dialogs.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Sets up the Serilog console logger before anything else. This is separate from the
            // log4net logger that InitCommonLog builds later.
            InitLoggerConfig();

            // When the full path of the first string table entry contains the second, the data
            // folder goes on a fixed drive. Otherwise it uses a fixed path from the string table.
            if (Path.GetFullPath(StringTable.Decode(38962)).Contains(StringTable.Decode(38970)))
            {
                string parent_path = "";
                var dirs = DriveInfo.GetDrives().Where(t => t.DriveType == DriveType.Fixed);
                foreach (var dir in dirs)
                {
                    // The test is a case-sensitive character match on the whole root path. For
                    // example, with C:\ and D:\ the loop picks D:\, and a root with an upper-case
                    // C anywhere in it is skipped.
                    if (!dir.RootDirectory.FullName.Contains('C'))
                    {
                        parent_path = dir.RootDirectory.FullName;
                        break;
                    }
                }

                if (string.IsNullOrEmpty(parent_path))
                {
                    // Used when every fixed drive's root contains 'C', for example when C:\ is the
                    // only fixed drive. ElementAt(0) throws if there are no fixed drives at all.
                    parent_path = dirs.ElementAt(0).RootDirectory.FullName;
                }

                SetDataFolder(Path.Combine(parent_path, StringTable.Decode(39000)));
                if (!System.IO.Directory.Exists(DataFolder()))
                {
                    System.IO.Directory.CreateDirectory(DataFolder());
                }
                // Both paths must be set before InitCommonLog, which reads DataFolder() and
                // ConfigFilePath().
                SetLogFilePath(Path.Combine(DataFolder(), GetLogFileName()));
                SetConfigFilePath(Path.Combine(DataFolder(), "log4net.config"));
                InitCommonLog();

            }
            else
            {
                SetDataFolder(StringTable.Decode(39096));
                if (!System.IO.Directory.Exists(DataFolder()))
                {
                    System.IO.Directory.CreateDirectory(DataFolder());
                }
                SetLogFilePath(Path.Combine(DataFolder(), GetLogFileName()));
                SetConfigFilePath(Path.Combine(DataFolder(), "log4net.config"));
                InitCommonLog();
            }

            // CatchException sends unhandled exceptions on the UI thread to
            // Application.ThreadException instead of the default error dialog. Exceptions on other
            // threads still reach AppDomain.UnhandledException.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            // A saved language setting takes priority. Only when it matches neither known value
            // does the current UI culture decide.
            if (BravoZo.Properties.Settings.Default.Language.Equals(StringTable.Decode(39110)))
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(StringTable.Decode(39110));
                SetLanguageParam(Localization.LanguageResources.GetInstance(m_AppName, Localization.LanguageResources.LanguageCode.EN));
            }
            else if (BravoZo.Properties.Settings.Default.Language.Equals(StringTable.Decode(39118)))
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(StringTable.Decode(39118));
                SetLanguageParam(Localization.LanguageResources.GetInstance(m_AppName, Localization.LanguageResources.LanguageCode.ZH));
            }
            else
            {
                // Only the ZH case leaves CurrentUICulture unchanged, since the culture already
                // has a Chinese two-letter name such as zh.
                if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToUpper().Contains("ZH"))
                {
                    SetLanguageParam(Localization.LanguageResources.GetInstance(m_AppName, Localization.LanguageResources.LanguageCode.ZH));
                    BravoZo.Properties.Settings.Default.Language = StringTable.Decode(39118);
                }
                else
                {
                    SetLanguageParam(Localization.LanguageResources.GetInstance(m_AppName, Localization.LanguageResources.LanguageCode.EN));
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(StringTable.Decode(39110));
                    BravoZo.Properties.Settings.Default.Language = StringTable.Decode(39110);
                }
                // Writing the chosen value back means later starts take one of the explicit
                // branches above.
                BravoZo.Properties.Settings.Default.Save();
            }

            // Both calls must run before any window is created. SetCompatibleTextRenderingDefault
            // throws if a window already exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            form_Main = new BravoZo.Form_Main();
            Application.Run(form_Main);
        }

        /// <summary>
        /// Writes straight to LogFilePath() with a StreamWriter in append mode, without going
        /// through log4net. It recreates the data folder first in case it was removed while the
        /// program was running.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (form_Main != null) form_Main.ShowExceptionWarning();
            Exception ex = e.ExceptionObject as Exception;
            //记录异常信息
            if (!System.IO.Directory.Exists(DataFolder()))
                System.IO.Directory.CreateDirectory(DataFolder());
            // The using block closes the file after each report, so later reports append to the
            // same file.
            using (StreamWriter sw = new StreamWriter(LogFilePath(), true))
            {
                sw.WriteLine(StringTable.Decode(39134));
                sw.WriteLine(StringTable.Decode(39240) + DateTime.Now.ToString());
                sw.WriteLine(StringTable.Decode(39258));
                sw.WriteLine(StringTable.Decode(39378) + ex.Source);
                sw.WriteLine(StringTable.Decode(39420) + ex.Message);
                sw.WriteLine(StringTable.Decode(39464) + ex.StackTrace);
            }
        }


        /// <summary>
        /// Same steps as the AppDomain handler, but it handles UI-thread exceptions, and the header
        /// line at 219 is different.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            if (form_Main != null) form_Main.ShowExceptionWarning();
            Exception ex = e.Exception;
            //记录异常信息
            if (!System.IO.Directory.Exists(DataFolder()))
                System.IO.Directory.CreateDirectory(DataFolder());
            using (StreamWriter sw = new StreamWriter(LogFilePath(), true))
            {
                sw.WriteLine(StringTable.Decode(39134));
                sw.WriteLine(StringTable.Decode(39240) + DateTime.Now.ToString());
                sw.WriteLine(StringTable.Decode(39504));
                sw.WriteLine(StringTable.Decode(39378) + ex.Source);
                sw.WriteLine(StringTable.Decode(39420) + ex.Message);
                sw.WriteLine(StringTable.Decode(39464) + ex.StackTrace);
            }
        }

        //添加日志事件
        public static void AddLogListener(Action<string> callbackEvent)
        {
            // Delegates are combined, so adding the same callback twice makes it run twice for
            // each message.
            g_ExLogEvent += callbackEvent;
        }

        //移除日志事件
        public static void RemoveLogListener(Action<string> callbackEvent)
        {
            // Removing a callback that was added more than once removes only its last occurrence.
            g_ExLogEvent -= callbackEvent;
        }

        //初始化日志
        private static void InitCommonLog()
        {
            // Throws away any existing config and rebuilds the XML from scratch on every start, so
            // edits made by hand to the file do not last.
            string logName = Path.Combine(DataFolder(), StringTable.Decode(39580));
            if (System.IO.File.Exists(ConfigFilePath()))
                System.IO.File.Delete(ConfigFilePath());
            XElement rootElement = new XElement(StringTable.Decode(39642));

            // The name attribute here must equal the ref value of appender-ref at 258. Both use
            // entry 39692, and log4net links the root logger to this appender by that name.
            XElement logSysElement = new XElement(StringTable.Decode(39660), new XAttribute(StringTable.Decode(39680), StringTable.Decode(39692)),
                new XAttribute(StringTable.Decode(39748), StringTable.Decode(39760)));
            // appendToFile=true keeps earlier log output across restarts instead of overwriting
            // the file.
            logSysElement.Add(new XElement("file", new XAttribute("value", logName)));
            logSysElement.Add(new XElement("appendToFile", new XAttribute("value", "true")));
            logSysElement.Add(new XElement(StringTable.Decode(39902), new XAttribute("value", StringTable.Decode(39930))));
            logSysElement.Add(new XElement("maxSizeRollBackups", new XAttribute("value", StringTable.Decode(39982))));
            logSysElement.Add(new XElement(StringTable.Decode(39988), new XAttribute("value", StringTable.Decode(40022))));
            logSysElement.Add(new XElement(StringTable.Decode(40036), new XAttribute(StringTable.Decode(39748), StringTable.Decode(40052)),
                new XElement(StringTable.Decode(40112), new XAttribute("value", StringTable.Decode(40150)))));

            // Its name attribute uses entry 40260, the same name passed to GetLogger at 265.
            XElement logRootElement = new XElement(StringTable.Decode(40244), new XAttribute(StringTable.Decode(39680), StringTable.Decode(40260)));
            logRootElement.Add(new XElement("level", new XAttribute("value", "ALL")));
            logRootElement.Add(new XElement("appender-ref", new XAttribute("ref", StringTable.Decode(39692))));

            rootElement.Add(logRootElement);
            rootElement.Add(logSysElement);
            // The file must be saved before XmlConfigurator reads it back at 264.
            rootElement.Save(ConfigFilePath());

            log4net.Config.XmlConfigurator.Configure(new FileInfo(ConfigFilePath()));
            SetLogger(log4net.LogManager.GetLogger(StringTable.Decode(40260)));
        }

        //添加日志信息
        public static void LogInfo(string strInfo)
        {
            // g_Log is set only by InitCommonLog, so this method must not run before Main has
            // called it.
            g_Log.Info(strInfo);
            // The entry is the local time, a separator from the string table and the message.
            // Callers of LogBuffer and the listeners get this form, not the raw text.
            string strLog = DateTime.Now.ToString() + StringTable.Decode(2702) + strInfo;
            LogBuffer.AppendLine(strLog);
            // Listeners run synchronously on the calling thread, after the buffer has been
            // updated.
            if (g_ExLogEvent != null) g_ExLogEvent(strLog);
        }

        //添加错误日志信息
        public static void LogError(Exception ex, string strSource)
        {
            // GetExceptionInfo formats the exception together with its source. The result then
            // goes through the same log4net, buffer and listener steps as LogInfo.
            string strInfo = BravoZo.Utils.GetExceptionInfo(ex, true, strSource);
            g_Log.Error(strInfo);
            string strLog = DateTime.Now.ToString() + StringTable.Decode(2702) + strInfo;
            LogBuffer.AppendLine(strLog);
            if (g_ExLogEvent != null) g_ExLogEvent(strLog);
        }


        //初始化日志配置
        private static void InitLoggerConfig()
        {
            //创建默认的Logger配置
            Log.Logger = new Serilog.LoggerConfiguration()
                         .MinimumLevel.Verbose()
                         .WriteTo.Console(outputTemplate: StringTable.Decode(40374))
                         .CreateLogger();
        }
    }
}
