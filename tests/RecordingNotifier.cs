/*
 * Stands in for INotifier in tests. Every show call and every question goes into Shown, and every
 * log call goes into Logged, each as a string prefixed by its kind, so a test can assert on exact
 * lines. Questions are answered from Answers in queue order, and nothing is written to the screen
 * or to a file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cyvirex.Common.Tools;
using Cyvirex.Configuration;

namespace Cyvirex.Tests
{
    /// <summary>
    /// Takes the notifier's place in a test: records every message and log line, and answers the
    /// questions with the answers queued.
    /// </summary>
    public class RecordingNotifier : INotifier
    {
        public readonly List<string> Shown = new List<string>();
        public readonly List<string> Logged = new List<string>();
        public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();

        public bool NotifyLog { get; set; }
        public bool NotifyConsole { get; set; }
        public bool NotifyMessage { get; set; }

        /// <summary>
        /// Entries read kind, caption, message: ShowError("m", "c") adds "error: c: m".
        /// </summary>
        public void Show(string message, string caption) => Shown.Add("show: " + caption + ": " + message);
        public void ShowInfo(string message, string caption) => Shown.Add("info: " + caption + ": " + message);
        public void ShowWarning(string message, string caption) => Shown.Add("warning: " + caption + ": " + message);
        public void ShowError(string message, string caption) => Shown.Add("error: " + caption + ": " + message);
        public void ShowFatal(string message, string caption) => Shown.Add("fatal: " + caption + ": " + message);

        public DialogResult ShowOkCancel(string message, string caption, DialogResult defaultResult) => Ask(message, caption, defaultResult);
        public DialogResult ShowYesNo(string message, string caption, DialogResult defaultResult) => Ask(message, caption, defaultResult);

        private DialogResult Ask(string message, string caption, DialogResult defaultResult)
        {
            Shown.Add("question: " + caption + ": " + message);
            // With one Yes queued, the first question returns Yes and a second returns the
            // defaultResult passed to it; either way the question is recorded.
            return Answers.Count > 0 ? Answers.Dequeue() : defaultResult;
        }

        public void LogConfigurationValidataionMessages(XmlValidationData validationData)
        {
            // A null message list counts as empty, and only each message's text is kept, not its
            // type.
            foreach (var message in validationData.XmlValidationMessages ?? new List<XmlValidationMessage>())
                Logged.Add("validation: " + message.Message);
        }

        public void LogInfo(string message) => Logged.Add("info: " + message);
        public void LogWarning(string message) => Logged.Add("warning: " + message);
        /// <summary>
        /// Only the exception's Message is appended, after a space.
        /// </summary>
        public void LogError(string message, Exception e) => Logged.Add("error: " + message + " " + e.Message);
        public void LogError(string message) => Logged.Add("error: " + message);
        public void LogFatal(string message) => Logged.Add("fatal: " + message);

        /// <summary>
        /// Returns a fixed name whatever folder is passed; no file is created.
        /// </summary>
        public string GetLogFilePath(string mainConfigFolder = null) => "the.log";
    }
}
