/*
 * Wraps log4net and WinForms message boxes behind the INotifier contract, with nearly all state
 * static and shared by every instance. The constructor's Init builds console, trace and
 * rolling-file appenders and attaches them to the root logger of the default log4net hierarchy,
 * remembering each appender's creation threshold in AppendersThreshold. Output is switched by
 * thresholds, not by removal: turning NotifyLog, NotifyConsole or NotifyTrace off sets matching
 * appenders to Level.Off, and turning one on restores the remembered level. Log calls go through
 * one static ILog, and the Show calls open a message box only while NotifyMessage is true.
 */
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Cyvirex.Common.Tools
{
    public class Notifier : INotifier
    {
        /// <summary>
        /// Logger named after this class; its events reach the appenders held by the root logger,
        /// where this class attaches everything it creates.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Level each appender had when created, keyed by appender instance; ActivateAppender reads
        /// it back, so re-enabling restores that level instead of a fixed one. Static, so it
        /// outlives any single Notifier.
        /// </summary>
        private static readonly Dictionary<IAppender, Level> AppendersThreshold = new Dictionary<IAppender, Level>();
        private const string DefaultFileAppendersName = "FileAppender";
        private const string DefaultConsoleAppendersName = "ConsoleAppender";
        private const string DefaultTraceAppandersName = "TraceAppender";
        private const string DefaultLogFileName = "cyvirex.log";
        private const string DefaultLogFileNameExt = ".log";
        /// <summary>
        /// log4net pattern with timestamp, level padded to five columns, then message; a warning
        /// renders as "&lt;date&gt; WARN  - text".
        /// </summary>
        private const string DefaultLayout = "%date %-5level - %message%newline";

        /// <summary>
        /// Backing fields for the static switches; the property setters also push the change into
        /// the appenders, so assign through the properties.
        /// </summary>
        private static bool _notifyConsole;
        private static bool _notifyLog;

        // for this logger there are three appenders: console, file, trace
        private static string _logCopyFileName;
        private static readonly object SyncRoot = new Object();
        /// <summary>
        /// Volatile so the unlocked first check in Instance sees a fully built object.
        /// </summary>
        private static volatile Notifier _instance;

        private static bool _notifyTrace;
        /// <summary>
        /// Folder passed to GetLogFilePath in Init; null when created through Instance() without an
        /// argument.
        /// </summary>
        private readonly string _mainUserAppDataFolder;

        /// <summary>
        /// Init runs before the switches are set, and AddAppender applies the switch values current
        /// at that moment, so on a first construction UpdateActivityState puts the file and trace
        /// appenders at Level.Off; the NotifyLog and NotifyTrace assignments below then re-enable
        /// them. NotifyConsole is not set here, so the console appender stays at Level.Off until
        /// someone sets it true.
        /// </summary>
        public Notifier(string mainUserAppDataFolder)
        {
            _mainUserAppDataFolder = mainUserAppDataFolder;

            Init();

            NotifyMessage = true;
            NotifyLog = true;
            NotifyTrace = true;
        }

        /// <summary>
        /// Double-checked lock: the outer test skips locking once built, and the inner test stops
        /// two threads that both saw null from each creating one. mainConfigFolder matters only on
        /// the first call; later values are ignored.
        /// </summary>
        public static Notifier Instance(string mainConfigFolder = null)
        {
            if (_instance == null)
                lock (SyncRoot)
                {
                    if (_instance == null)
                        _instance = new Notifier(mainConfigFolder);
                }
            return _instance;
        }

        /// <summary>
        /// Resolves the log path first, then adds console, trace and file appenders, all with
        /// DefaultLayout, the file one appending to an existing file.
        /// </summary>
        public void Init()
        {
            var fileName = GetLogFilePath(_mainUserAppDataFolder);
            AddConsoleAppender(DefaultConsoleAppenderName, DefaultLayout);
            AddTraceAppender(DefaultTraceAppanderName, DefaultLayout);
            AddFileAppender(DefaultFileAppenderName, true, fileName, DefaultLayout);
        }

        /// <summary>
        /// Static, so it acts on the shared log4net hierarchy whichever Notifier exists.
        /// </summary>
        public static void Release()
        {
            var hierarchy = (Hierarchy)LogManager.GetRepository();

            hierarchy.Root.RemoveAllAppenders();
            foreach (IAppender appender in hierarchy.Root.Appenders)
            {
                var appenderSkeleton = (AppenderSkeleton) appender;
                appenderSkeleton.Close();
            }
        }


        /// <summary>
        /// The setter appends DefaultLogFileNameExt when the name has no extension: "session"
        /// becomes "session.log", "run.txt" stays as is, and null becomes ".log".
        /// </summary>
        public static string LogCopyFileName
        {
            get
            {
                return _logCopyFileName;
            }
            set
            {
                _logCopyFileName = value;
                if (string.IsNullOrEmpty(Path.GetExtension(_logCopyFileName)))
                {
                    _logCopyFileName = _logCopyFileName + DefaultLogFileNameExt;
                }
            }
        }

        /// <summary>
        /// Names Init gives the default appenders; pass them to ActiveteAppender, RemoveAppender or
        /// the SetFileAppender methods to reach those appenders.
        /// </summary>
        public static string DefaultFileAppenderName
        {
            get { return DefaultFileAppendersName; }
        }

        public static string DefaultConsoleAppenderName
        {
            get { return DefaultConsoleAppendersName; }
        }

        public static string DefaultTraceAppanderName
        {
            get { return DefaultTraceAppandersName; }
        }

        /// <summary>
        /// Plain flag with no side effects; only the private Show overload checks it, so
        /// ShowOkCancel and ShowYesNo prompt regardless.
        /// </summary>
        public static bool NotifyMessage { get; set; }

        /// <summary>
        /// The setter switches every ConsoleAppender on the root logger, not only the one Init
        /// created.
        /// </summary>
        public static bool NotifyConsole
        {
            get { return _notifyConsole; }
            set
            {
                _notifyConsole = value;
                if (value)
                {
                    ActivateConsoleAppenders();
                }
                else
                {
                    DeactivateConsoleAppenders();
                }
            }
        }

        /// <summary>
        /// Switches every TraceAppender on the root logger; the trace appender depends on this
        /// setter being called at least once, because UpdateActivityState never enables it.
        /// </summary>
        public static bool NotifyTrace
        {
            get { return _notifyTrace; }
            set
            {
                _notifyTrace = value;
                if (value)
                {
                    ActivateTraceAppenders();
                }
                else
                {
                    DeactivateTraceAppenders();
                }
            }
        }


        /// <summary>
        /// Switches every FileAppender on the root logger, which includes the RollingFileAppender
        /// built by CreateFileAppender because it derives from FileAppender.
        /// </summary>
        public static bool NotifyLog
        {
            get { return _notifyLog; }
            set
            {
                _notifyLog = value;
                if (value)
                {
                    ActivateFileAppenders();
                }
                else
                {
                    DeactivateFileAppenders();
                }
            }
        }

        /// <summary>
        /// True when message boxes, file log or console output is enabled; NotifyTrace is not part
        /// of the test, and the non-short-circuit | reads every getter.
        /// </summary>
        public static bool IsSetUp()
        {
            return NotifyMessage | NotifyLog | NotifyConsole;
        }


        #region INotifierService interface

        /// <summary>
        /// These explicit interface members forward to the static properties, so setting a switch
        /// through any INotifier reference changes it for the whole process.
        /// </summary>
        bool INotifier.NotifyMessage
        {
            get { return NotifyMessage; }
            set { NotifyMessage = value; }
        }

        bool INotifier.NotifyConsole
        {
            get { return NotifyConsole; }
            set { NotifyConsole = value; }
        }

        bool INotifier.NotifyLog
        {
            get { return NotifyLog; }
            set { NotifyLog = value; }
        }

        public void Show(string message, string caption)
        {
            Show(message, caption, MessageBoxIcon.None);
        }

        public void ShowInfo(string message, string caption)
        {
            Show(message, caption, MessageBoxIcon.Information);
        }

        public void ShowWarning(string message, string caption)
        {
            Show(message, caption, MessageBoxIcon.Warning);
        }

        public void ShowError(string message, string caption)
        {
            Show(message, caption, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Fatal uses MessageBoxIcon.Error, while ShowError above uses the exclamation icon.
        /// </summary>
        public void ShowFatal(string message, string caption)
        {
            Show(message, caption, MessageBoxIcon.Error);
        }

        public DialogResult ShowOkCancel(string message, string caption, DialogResult defaultResult)
        {
            return MessageBox.Show(message, caption, MessageBoxButtons.OKCancel);
        }

        /// <summary>
        /// A defaultResult of No focuses the second button (No); any other value, Cancel or None
        /// included, focuses Yes. Like ShowOkCancel, it ignores NotifyMessage.
        /// </summary>
        public DialogResult ShowYesNo(string message, string caption, DialogResult defaultResult)
        {
            return MessageBox.Show(message, caption, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, defaultResult == DialogResult.No ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Null data or a null message list logs nothing; each message is logged at the level
        /// matching its type, and a type with no case below is dropped.
        /// </summary>
        public void LogConfigurationValidataionMessages(Configuration.XmlValidationData validationData)
        {
            if (validationData == null || validationData.XmlValidationMessages == null)
                return;

            foreach (var validationMessage in validationData.XmlValidationMessages)
            {
                switch (validationMessage.Type)
                {
                    case Configuration.XmlValidationMessage.MessageType.Error:
                        LogError(validationMessage.Message);
                        break;
                    case Configuration.XmlValidationMessage.MessageType.Warning:
                        LogWarning(validationMessage.Message);
                        break;
                    case Configuration.XmlValidationMessage.MessageType.Info:
                        LogInfo(validationMessage.Message);
                        break;
                }
            }
        }

        #endregion

        /// <summary>
        /// Shared by the four public Show variants; when NotifyMessage is false nothing appears and
        /// the call returns at once.
        /// </summary>
        private static void Show(string message, string caption, MessageBoxIcon messageBoxIcon)
        {
            if (NotifyMessage)
            {
                MessageBox.Show(message, caption, MessageBoxButtons.OK, messageBoxIcon);
            }
        }


        #region Log

        public static void LogDebug(string message)
        {
        }

        public static void LogDebug(string message, Exception e)
        {
        }

        #region INotifierService interface

        /// <summary>
        /// The explicit interface versions call the static overloads of the same name, so callers
        /// typed as INotifier and as Notifier end up in the same code.
        /// </summary>
        void INotifier.LogInfo(string message)
        {
            DebugAssertIsSetUp();
            LogInfo(message);
        }

        /// <summary>
        /// Returning early when the level is disabled skips building a log event. This check uses
        /// the logger hierarchy's level, not appender thresholds, so with every switch off it still
        /// passes and the event is dropped at the appenders.
        /// </summary>
        public static void LogInfo(string message)
        {
            DebugAssertIsSetUp();
            if (!Log.IsInfoEnabled)
                return;
            Log.Info(message);
        }

        /// <summary>
        /// Overloads taking an Exception hand it to log4net, which writes its text after the
        /// formatted message.
        /// </summary>
        public static void LogInfo(string message, Exception e)
        {
            DebugAssertIsSetUp();
            if (!Log.IsInfoEnabled)
                return;
            Log.Info(message, e);
        }

        void INotifier.LogWarning(string message)
        {
            DebugAssertIsSetUp();
            LogWarning(message);
        }

        public static void LogWarning(string message)
        {
            DebugAssertIsSetUp();
            if (!Log.IsWarnEnabled)
                return;
            Log.Warn(message);
        }

        public static void LogWarning(string message, Exception e)
        {
            DebugAssertIsSetUp();
            if (!Log.IsWarnEnabled)
                return;
            Log.Warn(message, e);
        }

        void INotifier.LogError(string message)
        {
            DebugAssertIsSetUp();
            LogError(message);
        }

        public static void LogError(string message)
        {
            DebugAssertIsSetUp();
            if (!Log.IsErrorEnabled)
                return;
            Log.Error(message);
        }

        /// <summary>
        /// Unlike its siblings this overload is an instance method, because it also implements
        /// INotifier.LogError(string, Exception).
        /// </summary>
        public void LogError(string message, Exception e)
        {
            DebugAssertIsSetUp();
            if (!Log.IsErrorEnabled)
                return;
            Log.Error(message, e);
        }

        void INotifier.LogFatal(string message)
        {
            DebugAssertIsSetUp();
            LogFatal(message);
        }

        public static void LogFatal(string message)
        {
            DebugAssertIsSetUp();
            if (!Log.IsFatalEnabled)
                return;
            Log.Fatal(message);
        }

        public static void LogFatal(string message, Exception e)
        {
            DebugAssertIsSetUp();
            if (!Log.IsFatalEnabled)
                return;
            Log.Fatal(message, e);
        }

        #endregion

        private static void DebugAssertIsSetUp()
        {
        }

        #endregion

        #region Configure Logging

        #region External

        /// <summary>
        /// Public helpers for adding more appenders at run time; each new one starts enabled or at
        /// Level.Off according to the current switches, as decided in UpdateActivityState.
        /// </summary>
        public static void AddFileAppender(string appenderName, bool appendToFile, string file, string layout)
        {
            var appender = CreateFileAppender(appenderName, appendToFile, file, layout);
            AddAppender(appender);
        }

        public static void AddConsoleAppender(string appenderName, string layout)
        {
            var appender = CreateConsoleAppender(appenderName, layout);
            AddAppender(appender);
        }

        public static void AddTraceAppender(string appenderName, string layout)
        {
            var appender = CreateTraceAppander(appenderName, layout);
            AddAppender(appender);
        }

        /// <summary>
        /// Looks the appender up by name on the root logger; an unknown name, or an appender not
        /// deriving from AppenderSkeleton, does nothing.
        /// </summary>
        public static void ActiveteAppender(string appenderName)
        {
            var appender = GetAppender(appenderName) as AppenderSkeleton;
            if (appender == null) return;
            ActivateAppender(appender);
        }

        public static void DeactivateAppender(string appenderName)
        {
            var appender = GetAppender(appenderName) as AppenderSkeleton;
            if (appender == null) return;
            DeactivateAppender(appender);
        }

        /// <summary>
        /// Detaches before closing so no event reaches a closed appender; its entry in
        /// AppendersThreshold is kept.
        /// </summary>
        public static void RemoveAppender(string appenderName)
        {
            var appender = GetAppender(appenderName);
            if (appender == null) return;
            RemoveAppender(appender);
            appender.Close();
        }

        /// <summary>
        /// log4net applies File, AppendToFile and Layout changes only after ActivateOptions, which
        /// for a file appender reopens the target. Names that are missing or not file appenders are
        /// ignored.
        /// </summary>
        public static void SetFileAppenderFileProperty(string appenderName, string file)
        {
            var appender = GetAppender(appenderName) as FileAppender;
            if (appender == null) return;
            appender.File = file;
            appender.ActivateOptions();
        }

        public static void SetFileAppenderAppendToFileProperty(string appenderName, bool appendToFile)
        {
            var appender = GetAppender(appenderName) as FileAppender;
            if (appender == null) return;
            appender.AppendToFile = appendToFile;
            appender.ActivateOptions();
        }

        public static void SetFileAppenderPatternLayoutProperty(string appenderName, string layout)
        {
            var appender = GetAppender(appenderName) as FileAppender;
            if (appender == null) return;
            appender.Layout = new PatternLayout(layout);
            appender.ActivateOptions();
        }

        #endregion

        #region Internal

        /// <summary>
        /// Sets the threshold from the current switches before attaching, so the appender gets no
        /// events while its output is meant to be off.
        /// </summary>
        private static void AddAppender(AppenderSkeleton appender)
        {
            UpdateActivityState(appender);

            var hierarchy = (Hierarchy) LogManager.GetRepository();
            hierarchy.Root.AddAppender(appender);

            // by adding the BasicConfigurator we set the default-threshold to "all"
            // the BasicConfigurator automatically overwrites appenders thresholds already set prior to call
            BasicConfigurator.Configure(appender);
        }

        private static void RemoveAppender(IAppender appender)
        {
            var hierarchy = (Hierarchy) LogManager.GetRepository();
            hierarchy.Root.RemoveAppender(appender);
        }

        private static IAppender GetAppender(string appenderName)
        {
            var hierarchy = (Hierarchy) LogManager.GetRepository();
            return hierarchy.Root.GetAppender(appenderName);
        }

        /// <summary>
        /// Only file and console appenders consult a switch; any other type, trace included, starts
        /// at Level.Off and is enabled only by a later NotifyTrace = true or ActiveteAppender call.
        /// </summary>
        private static void UpdateActivityState(AppenderSkeleton appender)
        {
            bool activateThreshold = false;
            if (appender is FileAppender)
            {
                activateThreshold = NotifyLog;
            }
            else if (appender is ConsoleAppender)
            {
                activateThreshold = NotifyConsole;
            }

            if (activateThreshold)
            {
                ActivateAppender(appender);
            }
            else
            {
                DeactivateAppender(appender);
            }
        }

        /// <summary>
        /// Restores the level saved at creation, or Level.All for an appender this class never
        /// saved.
        /// </summary>
        private static void ActivateAppender(AppenderSkeleton appender)
        {
            appender.Threshold = GetThreshold(appender);
        }

        private static void DeactivateAppender(AppenderSkeleton appender)
        {
            appender.Threshold = Level.Off;
        }

        /// <summary>
        /// Walks all root appenders and changes only the FileAppender ones; the console and trace
        /// pairs below do the same for their types.
        /// </summary>
        private static void ActivateFileAppenders()
        {
            var hierarchy = (Hierarchy) LogManager.GetRepository();
            foreach (IAppender appender in hierarchy.Root.Appenders)
            {
                var appenderSkeleton = (AppenderSkeleton) appender;
                if (appenderSkeleton is FileAppender)
                {
                    ActivateAppender(appenderSkeleton);
                }
            }
        }

        private static void DeactivateFileAppenders()
        {
            var hierarchy = (Hierarchy) LogManager.GetRepository();
            foreach (IAppender appender in hierarchy.Root.Appenders)
            {
                var appenderSkeleton = (AppenderSkeleton) appender;
                if (appenderSkeleton is FileAppender)
                {
                    DeactivateAppender(appenderSkeleton);
                }
            }
        }

        private static void ActivateConsoleAppenders()
        {
            var hierarchy = (Hierarchy) LogManager.GetRepository();
            foreach (IAppender appender in hierarchy.Root.Appenders)
            {
                var appenderSkeleton = (AppenderSkeleton) appender;
                if (appenderSkeleton is ConsoleAppender)
                {
                    ActivateAppender(appenderSkeleton);
                }
            }
        }

        private static void DeactivateConsoleAppenders()
        {
            var hierarchy = (Hierarchy) LogManager.GetRepository();
            foreach (IAppender appender in hierarchy.Root.Appenders)
            {
                var appenderSkeleton = (AppenderSkeleton) appender;
                if (appenderSkeleton is ConsoleAppender)
                {
                    DeactivateAppender(appenderSkeleton);
                }
            }
        }

        private static void ActivateTraceAppenders()
        {
            var hierarchy = (Hierarchy)LogManager.GetRepository();
            foreach (IAppender appender in hierarchy.Root.Appenders)
            {
                var appenderSkeleton = (AppenderSkeleton)appender;
                if (appenderSkeleton is TraceAppender)
                {
                    ActivateAppender(appenderSkeleton);
                }
            }
        }

        private static void DeactivateTraceAppenders()
        {
            var hierarchy = (Hierarchy)LogManager.GetRepository();
            foreach (IAppender appender in hierarchy.Root.Appenders)
            {
                var appenderSkeleton = (AppenderSkeleton)appender;
                if (appenderSkeleton is TraceAppender)
                {
                    DeactivateAppender(appenderSkeleton);
                }
            }
        }

        private static Level GetThreshold(IAppender appender)
        {
            if (AppendersThreshold.ContainsKey(appender))
            {
                return AppendersThreshold[appender];
            }
            return Level.All;
        }

        /// <summary>
        /// Dictionary.Add would throw on a repeated key, so a second save of the same instance
        /// overwrites the entry instead.
        /// </summary>
        private static void SaveThreshold(AppenderSkeleton appender)
        {
            // prevent creation of multiple appenders with same name and threshold entry
            if (AppendersThreshold.ContainsKey(appender))
            {
                AppendersThreshold[appender] = appender.Threshold;
            }
            else
            {
                AppendersThreshold.Add(appender, appender.Threshold);
            }
        }

        #endregion

        #region Create Appenders

        /// <summary>
        /// MinimalLock opens and closes the file around each write instead of holding it open, and
        /// ImmediateFlush writes each event out at once.
        /// </summary>
        private static RollingFileAppender CreateFileAppender(string appenderName, bool appendToFile, string file,
            string layout)
        {
            var appender = new RollingFileAppender();
            appender.File = file;
            appender.Name = appenderName;
            appender.AppendToFile = appendToFile;
            appender.LockingModel = new FileAppender.MinimalLock();
            appender.Layout = new PatternLayout(layout);

            appender.ImmediateFlush = true;

            appender.Threshold = Level.All;
            appender.ActivateOptions();

            // recreate file if it gets to big
            appender.MaximumFileSize = "1MB";
            appender.RollingStyle = RollingFileAppender.RollingMode.Size;

            SaveThreshold(appender);
            return appender;
        }

        private static ConsoleAppender CreateConsoleAppender(string appenderName, string layout)
        {
            ConsoleAppender appender = new ConsoleAppender();
            appender.Name = appenderName;
            appender.Layout = new PatternLayout(layout);
            appender.Threshold = Level.All;

            // Console output goes to the standard error stream, not standard output.
            appender.Target = "Console.Error";
            
            appender.ActivateOptions();
            SaveThreshold(appender);
            return appender;
        }

        /// <summary>
        /// The trace appender writes through System.Diagnostics.Trace, so events reach whatever
        /// trace listeners are attached.
        /// </summary>
        private static TraceAppender CreateTraceAppander(string appenderName, string layout)
        {
            var appender = new TraceAppender();
            appender.Name = appenderName;
            appender.Layout = new PatternLayout(layout);

            appender.ImmediateFlush = true;

            appender.Threshold = Level.All;
            appender.ActivateOptions();
            SaveThreshold(appender);
            return appender;
        }

        #endregion

        /// <summary>
        /// Path resolution is left to CheckConfigurationFolder.GetPathToLogFile; Init passes the
        /// constructor's folder, which may be null.
        /// </summary>
        public string GetLogFilePath(string mainConfigFolder)
        {
            return Application.Framework.CheckConfigurationFolder.GetPathToLogFile(mainConfigFolder);
        }

        #endregion

        /// <summary>
        /// Returns only the top-level Message, without stack trace or inner exceptions; null gives
        /// an empty string.
        /// </summary>
        public static string Exception2String(Exception e)
        {
            if(e != null)
            {
                return e.Message;
            }
            return string.Empty;
        }

    }

}   
