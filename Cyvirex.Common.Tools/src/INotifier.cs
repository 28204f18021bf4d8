/*
 * Declares the notification contract: severity levels, switches for log, console and message-box
 * output, message-box prompts that return the user's DialogResult, logging per level, and lookup
 * of the log file path.
 */
using System;
using System.Windows.Forms;

namespace Cyvirex.Common.Tools
{
    public enum NotificationType
    {
        None = 0,
        Debug = 1,
        Info = 2,
        Warning = 3,
        Error = 4,
        Fatal = 5
    }

    public interface INotifier: Application.Framework.IService
    {
        // notification output policies
        bool NotifyLog { get; set; }
        bool NotifyConsole { get; set; }
        bool NotifyMessage { get; set; }

        void Show(string message, string caption);
        void ShowInfo(string message, string caption);
        void ShowWarning(string message, string caption);
        void ShowError(string message, string caption);
        void ShowFatal(string message, string caption);

        DialogResult ShowOkCancel(string message, string caption, DialogResult defaultResult);
        DialogResult ShowYesNo(string message, string caption, DialogResult defaultResult);

        /// <summary>
        /// Takes the result of XML configuration validation and writes each of its messages to the
        /// log.
        /// </summary>
        void LogConfigurationValidataionMessages(Configuration.XmlValidationData validationData);

        void LogInfo(string message);
        void LogWarning(string message);
        void LogError(string message, Exception e);
        void LogError(string message);
        void LogFatal(string message);

        /// <summary>
        /// mainConfigFolder is null when the caller omits it.
        /// </summary>
        string GetLogFilePath(string mainConfigFolder = null);
    }

}
