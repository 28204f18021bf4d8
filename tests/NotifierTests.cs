/*
 * Writes through a real Notifier on the temporary data folder, then reads back the file it logs
 * to. The check covers a plain message and validation messages of both kinds, each of which must
 * arrive with its level.
 */
using System;
using System.IO;
using Cyvirex.Application.Framework;
using Cyvirex.Common.Tools;
using Cyvirex.Configuration;
using Xunit;

namespace Cyvirex.Tests
{
    /// <summary>
    /// Logging starts on the data folder's log file.
    /// </summary>
    public class NotifierTests : IDisposable
    {
        private readonly TestData _data = new TestData();

        [Fact]
        public void Log_messages_and_configuration_errors_land_in_the_log_file()
        {
            INotifier notifier = new Notifier(_data.DataFolder);
            var validation = new XmlValidationData();
            validation.Add(XmlValidationMessage.MessageType.Error, "schema broken");
            validation.Add(XmlValidationMessage.MessageType.Info, "just so");

            notifier.LogInfo("application started");
            notifier.LogConfigurationValidataionMessages(validation);

            var logPath = notifier.GetLogFilePath(_data.DataFolder);
            // The path the notifier reports must equal the one CheckConfigurationFolder computes
            // for the same folder.
            Assert.Equal(CheckConfigurationFolder.GetPathToLogFile(_data.DataFolder), logPath);
            var log = File.ReadAllText(logPath);
            // INFO has two spaces before the dash where ERROR has one, so the expected lines pin
            // the padded level column.
            Assert.Contains("INFO  - application started", log);
            Assert.Contains("ERROR - schema broken", log);
            Assert.Contains("INFO  - just so", log);
            Notifier.Release();
        }

        public void Dispose() => _data.Dispose();
    }
}
