/*
 * Starts the relations dialog for a given add-in. Run starts the services, adds the add-in to
 * them, sets the display language and initializes the configuration. It then builds the view and
 * model, hands them to CyvirexApplication and shows the dialog modally; the using block disposes
 * the application when the dialog closes. Main runs the same path with EplanCyvirexAddInMock,
 * whose export and project check only show a warning.
 */
using System;
using Cyvirex.Application.Framework;
using Cyvirex.Application.Localization;
using Cyvirex.Common.Tools;
using Cyvirex.Configuration;
using Cyvirex.Gui;
using Cyvirex.Gui.View;
using Cyvirex.Model;

namespace Cyvirex.Application
{
    public class Startup
    {
        private static IRelationsView _relationsView;
        private static IRelationsModel _relationsModel;

        /// <summary>
        /// Windows Forms dialogs require a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Run(new EplanCyvirexAddInMock());
        }

        /// <summary>
        /// Services are started before the notifier is fetched, so it is available to the catch
        /// below; if it is null, errors fall back to a plain message box. A null add-in throws
        /// inside the try and is reported like any other exception.
        /// </summary>
        public static void Run(IEplanCyvirexAddIn eplanCyvirexAddIn)
        {
            CyvirexServiceInitializer.StartServices();
            var notifier = ServiceProvider.GetService<INotifier>();
            try
            {
                if (eplanCyvirexAddIn == null)
                {
                    throw new ArgumentNullException("eplanCyvirexAddIn");
                }

                // The add-in must be registered before CyvirexApplication is built, since that
                // class resolves IEplanCyvirexAddIn from ServiceProvider.
                CyvirexServiceInitializer.AddEplanAddin(eplanCyvirexAddIn);
                var configManager = ServiceProvider.GetService<IConfigManager>();
                var localizationManager = ServiceProvider.GetService<ILocalizationManager>();
                localizationManager.CurrentUserDisplayLanguage = eplanCyvirexAddIn.GetEplanUserGuiLanguage();

                // A failed initialization shows the local config path and log path, logs the
                // validation messages and stops; errors found after a successful initialization
                // are only logged.
                if (!configManager.Initialize())
                {
                    notifier.ShowError(string.Format(StringDefinitions.ConfigurationInitilizationErrorMessage, configManager.GetPathToCurrentLocalConfig(), notifier.GetLogFilePath(null)), "Cyvirex");
                    notifier.LogConfigurationValidataionMessages(configManager.GetConfigurationErrors);
                    return;
                }

                if (configManager.GetConfigurationErrors.ContainsError)
                {
                    notifier.LogConfigurationValidataionMessages(configManager.GetConfigurationErrors);
                }

                _relationsView = new RelationsView();
                _relationsModel = new RelationsModel();
                _relationsView.LoadLanguages(eplanCyvirexAddIn.GetDisplayedLanguages(), eplanCyvirexAddIn.GetEplanUserGuiLanguage());

                using (var application = new CyvirexApplication(_relationsModel, _relationsView))
                {
                    LocalConfig localConfig = configManager.ReadLocalConfig();
                    _relationsView.InitializePositionAndResizeDialog(new System.Drawing.Size(localConfig.WidthOfDialog, localConfig.HeightOfDialog), new System.Drawing.Point(localConfig.PositionOfDialog.X, localConfig.PositionOfDialog.Y));
                    // The checkbox is ticked only when the stored flag is both present and true.
                    _relationsView.InitializeMultipleExportCheckBox(localConfig.MultipleExportSpecified && localConfig.MultipleExport);
                    notifier.LogInfo(StringDefinitions.LogApplicationStarted);
                    _relationsView.ShowDialog();
                }
            }
            catch (Exception exception)
            {
                if (notifier == null)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("{0} {1}", StringDefinitions.LogUnexpectedExceptionMessage, exception.Message), StringDefinitions.LogUnexpectedExceptionTitle);
                }
                else
                {
                    notifier.ShowError(string.Format("{0} {1}", StringDefinitions.LogUnexpectedExceptionMessage, exception.Message), StringDefinitions.LogUnexpectedExceptionTitle);
                    notifier.LogError(string.Format("{0} {1} {2}", StringDefinitions.LogUnexpectedExceptionMessage, exception.Message, exception));
                }
            }
        }

        /// <summary>
        /// Export returns an empty string, so DoExport logs each item as failed, and VerifyProject
        /// returns false, so an export with quality checks stops; both also show a warning.
        /// Languages are fixed to en_US, and Progress does nothing.
        /// </summary>
        internal class EplanCyvirexAddInMock : IEplanCyvirexAddIn
        {

            public string Export(IRelationItem relationitem)
            {
                ServiceProvider.GetService<INotifier>().ShowWarning(StringDefinitions.StartFromEplanMessage, StringDefinitions.StartFromEplanTitle);
                return "";
            }

            public bool VerifyProject()
            {
                ServiceProvider.GetService<INotifier>().ShowWarning(StringDefinitions.StartFromEplanMessage, StringDefinitions.StartFromEplanTitle);
                return false;
            }

            public string GetEplanUserGuiLanguage()
            {
                return @"en_US";
            }

            public string GetEplanProjectName()
            {
                return "test";
            }

            public string ChangePathToVariable(string path)
            {
                return path;
            }

            public string ChangeVariableToPath(string path)
            {
                return path;
            }

            public void Progress(bool show = false, double beginPart = 100, string actionText = "Performing Project Check", int setNeededSteps = 0, int step = 0, bool endPart = false, bool dispose = false)
            {
                
            }

            public string[] GetDisplayedLanguages()
            {
                return new[] { @"en_US" };
            }
        }
    }
}
