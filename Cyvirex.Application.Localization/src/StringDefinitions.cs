/*
 * Declares the application's user-visible texts as static ResourceString fields, each pairing a
 * fixed id with English default text. The fields are created together the first time the class is
 * touched, for example when LocalizationManager reads them with GetValue(null) while appending
 * missing ids to the translations file. No field holds translated text: each read of Value, the
 * implicit string conversion or Format asks the registered ILocalizationManager for the id and
 * falls back to the default prefixed with "*". Texts with {n} placeholders are meant for Format,
 * and the rest can be read directly. Reflection does not promise declaration order, so appended
 * elements need not follow the order written here.
 */
namespace Cyvirex.Application.Localization
{
    /// <summary>
    /// Every public static ResourceString field here is found by reflection and appended to the
    /// translations file when its id is missing. Ids must stay stable, because renaming one orphans
    /// its existing translations.
    /// </summary>
    public class StringDefinitions
    {
        /// <summary>
        /// This text uses %n!s! placeholders instead of {n}, so Format does not fill them.
        /// </summary>
        public static ResourceString EplanAddinVerificationMessage = new ResourceString("eplan.addin.verification.message", "Terminal: %1!s! does not have any marking accessory");
        /// <summary>
        /// Placeholders {0} and {1} are filled positionally by Format, and translations must keep
        /// both.
        /// </summary>
        public static ResourceString EplanAddinDoErrorMessageText = new ResourceString("eplan.addin.do.error.message.text", "{0} with main part {1}");
        /// <summary>
        /// The id begins with eplan.addin.do.error although the field is named for a missing part.
        /// The file is matched on the id string alone, so a translation must be keyed by exactly
        /// this id. {0} is where the terminal appears in the sentence.
        /// </summary>
        public static ResourceString EplanAddinMissingPartError = new ResourceString("eplan.addin.do.error.missing.part.text", "Main part for teminal {0} does not exist in P8 project database.");
        /// <summary>
        /// Format("C:\\s.xml") yields "Scheme file was not found in path: C:\s.xml" once
        /// translated. With no translation it yields "*Scheme file was not found in path:
        /// C:\s.xml", because Value adds the "*" before Format runs.
        /// </summary>
        public static ResourceString EplanAddinSchemeFileNotFoundErrorMessage = new ResourceString("eplan.addin.verification.file.not.found.error.message", "Scheme file was not found in path: {0}");
        /// <summary>
        /// This has no placeholder and is read as is. Passing it through Format would matter only
        /// if a translation contained a literal brace, which string.Format rejects with a
        /// FormatException.
        /// </summary>
        public static ResourceString EplanAddinDefaultMessageTitle = new ResourceString("eplan.addin.message.title", "M-Print® PRO eCAD");
        public static ResourceString EplanAddinVerificationCkecksNotImportedErrorMessage = new ResourceString("eplan.addin.verification.ckecks.not.imported.error.message", "Scheme with M-Print® PRO eCAD verification could not be properly imported. Project checks are not launched");
        public static ResourceString EplanAddinVerificationFoundErrorsErrorMessage = new ResourceString("eplan.addin.verification.found.errors.error.message", "There were errors found during the project check. Please check details in EPLAN Message Management. Do you want to proceed anyway?");
        /// <summary>
        /// Placeholders are positional, so a translation may reorder them, as in "Scheme {1} was
        /// used to export to {0}". Format still puts the file in {0} and the scheme in {1}.
        /// </summary>
        public static ResourceString EplanAddinExportingToFileUsingLabelingScheme = new ResourceString("eplan.addin.exporting.to.file.using.labeling.scheme", "Export was done to file {0} using scheme {1}");
        /// <summary>
        /// Only {0}, the scheme, is filled here. The file name is not part of this message.
        /// </summary>
        public static ResourceString EplanAddinExportingToFileFailedUsingLabelingScheme = new ResourceString("eplan.addin.exporting.to.file.failed.using.labeling.scheme", "No export file was not created using scheme {0}. Please check EPLAN scheme and project data.");

        /// <summary>
        /// This shares its default text with EplanAddinSettingsPathDoesNotExist, but the two have
        /// separate ids, so they are translated independently.
        /// </summary>
        public static ResourceString EplanAddinLabellingSchemeDoesNotExist = new ResourceString("eplan.addin.labelling.scheme.does.not.exist", "Labelling scheme for relation {0} does not exist in path: {1}");

        /// <summary>
        /// With no translation, Format("R1", "D:\\schemes") on this or the previous field gives
        /// "*Labelling scheme for relation R1 does not exist in path: D:\schemes". Output from the
        /// two cannot be told apart until one of them is translated differently.
        /// </summary>
        public static ResourceString EplanAddinSettingsPathDoesNotExist = new ResourceString("eplan.addin.settings.path.does.not.exist", "Labelling scheme for relation {0} does not exist in path: {1}");

        /// <summary>
        /// Takes two arguments in order: the configuration file in {0} and the log location in {1}.
        /// </summary>
        public static ResourceString ConfigurationInitilizationErrorMessage = new ResourceString("cyvirex.application.configuration.initialization.errorMessage", "Cannot load configuration file: {0}. See log file for details: {1}");

        /// <summary>
        /// Until the file has this id with the user's language or en_US, the logged text reads
        /// "*Application started". The mark shows which texts are falling back to their defaults.
        /// </summary>
        public static ResourceString LogApplicationStarted = new ResourceString("cyvirex.application.log.application.started", "Application started");

        public static ResourceString LogCannotSaveGlobalConfiguration = new ResourceString("cyvirex.application.log.cannot.save.global.configuration", "Cannot save global configuration!");
        /// <summary>
        /// {0} takes the number of relations, so Format(5) yields text ending "relations: 5.".
        /// string.Format without a provider formats the number with the current culture.
        /// </summary>
        public static ResourceString LogGlobalConfigurationSaved = new ResourceString("cyvirex.application.log.global.configuration.saved", "Global confiugration saved. Number of saved relations: {0}.");
        /// <summary>
        /// The quotes around {0} and the trailing colon are literal parts of the format string and
        /// carry into the result unchanged.
        /// </summary>
        public static ResourceString LogGlobalConfigurationValidationFailed = new ResourceString("cyvirex.application.log.global.configuration.validation.failed", "Some problems occurred during verification global config file: '{0}':");

        /// <summary>
        /// No placeholder, so this is read directly, not through Format.
        /// </summary>
        public static ResourceString LogProjectVerificationFailed = new ResourceString("cyvirex.application.log.project.verification.failed", "Project verification falied.");

        #region progress bar
        /// <summary>
        /// A progress text set once from this stays in the language current at that moment. Only a
        /// new read of Value returns a newer translation.
        /// </summary>
        public static ResourceString ProgressBarExportingLabeling = new ResourceString("cyvirex.application.progress.bar.exporting.labeling", "Exporting Labelling");
        #endregion

        #region cyvirex export process

        /// <summary>
        /// This id starts with "mpppi" rather than "cyvirex", and existing translations are keyed by
        /// that exact string.
        /// </summary>
        public static ResourceString LogLabelingGenerationStarted = new ResourceString("mpppi.application.labeling.generation.started", "Labeling generation for relation: '{0}' started.");

        /// <summary>
        /// No placeholder; the reason for the failure is not part of this text.
        /// </summary>
        public static ResourceString LogLabelingGenerationFailed = new ResourceString("cyvirex.application.labeling.generation.failed", "Labeling generation failed.");

        /// <summary>
        /// This has no placeholder, so callers must append the file name themselves.
        /// </summary>
        public static ResourceString LogLabelingGeneratedFile = new ResourceString("cyvirex.application.labeling.generated.faile", "Generated labeling file: ");

        public static ResourceString ExportErrorMessageTitle = new ResourceString("cyvirex.application.export.error.message.title", "Export Error");

        public static ResourceString ExportErrorMessage = new ResourceString("cyvirex.application.export.error.message", "Some problems occurred during exporting labeling files. See log files for details: {0}");

        /// <summary>
        /// The argument that replaces {0} is inserted literally, so braces inside the parameter
        /// text do not break Format. Only braces in the format text itself are parsed.
        /// </summary>
        public static ResourceString LogExportParametersMessage = new ResourceString("cyvirex.application.export.parameters.message", "Export to M-Print PRO started with the following parameters: {0}");

        /// <summary>
        /// {0} takes the path that was searched for.
        /// </summary>
        public static ResourceString ExportErrorWrongMPrintProPathMessage = new ResourceString("cyvirex.application.export.error.wrong.mprint.path.message", "Could not find M-Print PRO path: {0}");

        /// <summary>
        /// Several titles share the default "Export Error" but keep distinct ids, so each one can
        /// be translated separately.
        /// </summary>
        public static ResourceString ExportErrorWrongMPrintProPathTitle = new ResourceString("cyvirex.application.export.error.wrong.mprint.path.title", "Export Error");

        public static ResourceString ExportSelectRelationsTitle = new ResourceString("cyvirex.application.export.select.relations.title", "Export Relations");

        /// <summary>
        /// The same default text is declared again for GuiConfigurationDeletedSelectRelationMessage
        /// under another id. Changing one default, or one translation, leaves the other as it was.
        /// </summary>
        public static ResourceString ExportSelectRelationsMessage = new ResourceString("cyvirex.application.export.select.relation.message", "Plesae check one or more relations");

        public static ResourceString ImportScriptNotFoundTitle = new ResourceString("cyvirex.application.import.script.not.found.title", "Export Error");

        /// <summary>
        /// {0} is the script and {1} the relation. Both sit inside single quotes that a translation
        /// carries as literal text.
        /// </summary>
        public static ResourceString ImportScriptNotFoundMessage = new ResourceString("cyvirex.application.import.script.not.found.message", "Import script: '{0}' for relation '{1}' not found.");
        #endregion

        #region unexpected event log
        /// <summary>
        /// Title and message are separate entries, each looked up by its own id.
        /// </summary>
        public static ResourceString LogUnexpectedExceptionTitle = new ResourceString("cyvirex.application.log.unexpected.exception.title", "Application Error");

        public static ResourceString LogUnexpectedExceptionMessage = new ResourceString("cyvirex.application.log.unexpected.exception.message", "Unexpected exception occurred.");
        #endregion

        #region save export file

        /// <summary>
        /// {0} takes the file being saved.
        /// </summary>
        public static ResourceString LogSaveExportFile = new ResourceString("cyvirex.application.log.save.export.file", "Save export file: {0}");

        public static ResourceString ExportedFilesSaveInTitle = new ResourceString("cyvirex.application.exported.files.save.in.title", "Export Finished");

        /// <summary>
        /// {0} takes the folder the exported files were saved in.
        /// </summary>
        public static ResourceString ExportedFilesSaveInMessage = new ResourceString("cyvirex.application.exported.files.save.in.message", "Exported files saved in: {0}");

        public static ResourceString ExportMPrintProErrorMessageTitle = new ResourceString("cyvirex.application.export.mprint.error.message.title", "Export Error");

        /// <summary>
        /// One placeholder, {0}, which takes the location of the log files.
        /// </summary>
        public static ResourceString ExportMPrintProErrorMessageMessage = new ResourceString("cyvirex.application.export.mprint.error.message", "Some problems occurred during exporting files to M-Printo PRO. See log files for details: {0}");
        #endregion

        #region start from eplan
        public static ResourceString StartFromEplanTitle = new ResourceString("cyvirex.application.start.from.eplan.title", "Export Error");

        /// <summary>
        /// No placeholder, so this is read directly.
        /// </summary>
        public static ResourceString StartFromEplanMessage = new ResourceString("cyvirex.application.start.from.eplan.message", "Start M-Print PRO Export application from EPLAN P8 to run this action.");
        #endregion

        #region gui mainwindow
        /// <summary>
        /// {0} is filled through Format, so a translation that drops it silently omits the value.
        /// </summary>
        public static ResourceString GuiMainWindowTitle = new ResourceString("cyvirex.gui.main.window.title", "M-Print PRO Export {0}");

        /// <summary>
        /// A control text copied from this label keeps that string after a language change. Only a
        /// fresh read of Value returns the new translation.
        /// </summary>
        public static ResourceString GuiRelationNameLabel = new ResourceString("cyvirex.gui.relation.name.label", "Relation name:");

        public static ResourceString GuiEplanSchemeLabel = new ResourceString("cyvirex.gui.eplan.scheme.label", "EPLAN scheme:");

        public static ResourceString GuiImportScriptLabel = new ResourceString("cyvirex.gui.import.script.label", "Import script:");

        public static ResourceString GuiDeleteButtonLabel = new ResourceString("cyvirex.gui.delete.button.label", "Delete");

        public static ResourceString GuiExportButtonLabel = new ResourceString("cyvirex.gui.export.button.label", "Export");

        public static ResourceString GuiNewButtonLabel = new ResourceString("cyvirex.gui.new.button.label", "New Relation");

        public static ResourceString GuiNewGroupButtonLabel = new ResourceString("cyvirex.gui.new.group.button.label", "New Group");

        /// <summary>
        /// Shares the default "Cancel" with GuiExportOptionsCancelButton, but each id is translated
        /// on its own.
        /// </summary>
        public static ResourceString GuiCancelButtonLabel = new ResourceString("cyvirex.gui.cancel.button.label", "Cancel");

        public static ResourceString GuiFilterClearButtonLabel = new ResourceString("cyvirex.gui.clear.button.label", "Clear");

        public static ResourceString GuiSaveButtonLabel = new ResourceString("cyvirex.gui.save.button.label", "Save");

        /// <summary>
        /// Plain label with no placeholder.
        /// </summary>
        public static ResourceString GuiSelectAllLabel = new ResourceString("cyvirex.gui.select.all.label", "Select / unselect all");

        public static ResourceString GuiMultipleExportLabel = new ResourceString("cyvirex.gui.select.multiple.export", "Multiple Export with seperate calls");

        #endregion

        #region gui message box
        public static ResourceString GuiRelationNameValidationWarning = new ResourceString("cyvirex.gui.relation.name.validation.warning", "The name of relation must be unique.");

        public static ResourceString GuiRelationNameValidationWarningTitle = new ResourceString("cyvirex.gui.relation.name.validation.warning.title", "Relation name validation");

        public static ResourceString GuiConfigurationSavedMessage = new ResourceString("cyvirex.gui.configuration.saved.message", "Configuration saved!");

        public static ResourceString GuiConfigurationDeletedMessage = new ResourceString("cyvirex.gui.configuration.deleted.message", "Relations deleted");

        public static ResourceString GuiConfigurationDeletedMessageTitle = new ResourceString("cyvirex.gui.configuration.deleted.message.title", "Delete relation");

        public static ResourceString GuiConfigurationDeletedSelectRelationMessage = new ResourceString("cyvirex.gui.configuration.deleted.select.relation.message", "Plesae check one or more relations");

        /// <summary>
        /// The \n escapes become real line breaks in the message box, and translations should keep
        /// {0} for the relation list.
        /// </summary>
        public static ResourceString GuiConfigurationDeletedQuestionMessage = new ResourceString("cyvirex.gui.configuration.deleted.question.message", "Following relations and group will be deleted: \n{0} \n Do you confirm?");

        /// <summary>
        /// Several configuration titles share this default text. Each is stored under its own id in
        /// the translations file.
        /// </summary>
        public static ResourceString GuiConfigurationSavedMessageTitle = new ResourceString("cyvirex.gui.configuration.saved.message.title", "M-Print PRO Export Configuration");

        public static ResourceString GuiConfigurationCannotSaveMessage = new ResourceString("cyvirex.gui.configuration.cannot.save.message", "Cannot save configuration. See log file for details: {0}");

        public static ResourceString GuiConfigurationCannotSaveMessageTitle = new ResourceString("cyvirex.gui.configuration.cannot.save.message.title", "M-Print PRO Export Configuration");

        /// <summary>
        /// This question and GuiConfigurationChangedQuestion share their opening sentence but are
        /// separate entries. Translating one does not fill in the other.
        /// </summary>
        public static ResourceString GuiConfigurationReloadQuestion = new ResourceString("cyvirex.gui.configuration.reload.question", "Global config has been modified by another user or application. Do you want to reload it?");

        /// <summary>
        /// Its default differs from the sibling titles. UpdateTranslations writes this exact
        /// default as the en_US value when the id is missing from the file.
        /// </summary>
        public static ResourceString GuiConfigurationReloadQuestionTitle = new ResourceString("cyvirex.gui.configuration.reload.question.title", "M-Print PROo Export Configuration");

        public static ResourceString GuiUserConfigurationChangedQuestion = new ResourceString("cyvirex.gui.user.configuration.changed.question", "Do you want to save changes to the global config?");
        public static ResourceString GuiUserConfigurationChangedTitle = new ResourceString("cyvirex.gui.user.configuration.changed.title", "M-Print PRO Export Configuration");

        public static ResourceString GuiConfigurationChangedQuestion = new ResourceString("cyvirex.gui.configuration.changed.question", "Global config has been modified by another user or application. Do you want to save changes and overwrite existing configuration?");

        public static ResourceString GuiConfigurationChangedQuestionTitle = new ResourceString("cyvirex.gui.configuration.changed.question.title", "M-Print PRO Export Configuration");

        #endregion

        #region gui export options

        /// <summary>
        /// Title and message of the export options dialog are looked up separately.
        /// </summary>
        public static ResourceString GuiExportOptionsTitle = new ResourceString("cyvirex.gui.export.options.title", "Export Options");

        public static ResourceString GuiExportOptionsMessage = new ResourceString("cyvirex.gui.export.options.message", "Please select export type:");

        public static ResourceString GuiExportOptionsPrintExportFileOption = new ResourceString("cyvirex.gui.export.options.print.export.file.option", "Print export file");

        public static ResourceString GuiExportOptionsOpenExportFileOption = new ResourceString("cyvirex.gui.export.options.open.export.file.option", "Open export file in M-Print PRO");

        public static ResourceString GuiExportOptionsSaveExportFileOption = new ResourceString("cyvirex.gui.export.options.save.export.file.option", "Save export file");

        public static ResourceString GuiExportOptionsCancelButton = new ResourceString("cyvirex.gui.export.options.cancel.button", "Cancel");

        /// <summary>
        /// Plain checkbox text with no placeholder.
        /// </summary>
        public static ResourceString GuiExportOptionsQualityChecksCheckbox = new ResourceString("cyvirex.gui.export.options.quality.checks.checkbox", "Quality Checks");
        #endregion

        #region dialogs
        /// <summary>
        /// Dialog titles for the scheme and script file browsers, each with its own id.
        /// </summary>
        public static ResourceString GuiFileBrowserScheme = new ResourceString("cyvirex.gui.dialog.scheme.title", "Open scheme file");

        public static ResourceString GuiFileBrowserScript = new ResourceString("cyvirex.gui.dialog.script.title", "Open script file");

        /// <summary>
        /// These file type names are plain labels with no placeholders.
        /// </summary>
        public static ResourceString GuiNameOfSchemeFile = new ResourceString("cyvirex.gui.dialog.scheme.nameOfFile", "XML files");

        public static ResourceString GuiNameOfScriptFile = new ResourceString("cyvirex.gui.dialog.script.nameOfFile", "MIS files");

        public static ResourceString GuiNameOfScriptFileVkx = new ResourceString("cyvirex.gui.dialog.scriptVkx.nameOfFile", "VKX files");

        public static ResourceString GuiFolderBrowserExportFileDescription = new ResourceString("cyvirex.gui.dialog.folder.browser.export.file.description", "Select folder to save exported files:");

        /// <summary>
        /// Plain label, read directly.
        /// </summary>
        public static ResourceString GuiDisplayedLanguages = new ResourceString("cyvirex.gui.dialog.displayed.languages", "Displayed languages:");

        public static ResourceString GuiGroupName = new ResourceString("cyvirex.gui.dialog.label.groupName", "Group name:");

        public static ResourceString GuiFilterName = new ResourceString("cyvirex.gui.dialog.label.filterName", "Filter:");
        #endregion

        #region model

        /// <summary>
        /// If this text is copied into a new item's name, the name keeps the language current at
        /// that moment. A later language change does not rename items that already exist.
        /// </summary>
        public static ResourceString ModelNewRelationTemplateName = new ResourceString("cyvirex.model.new.relation.template.name", "new relation");

        public static ResourceString ModelNewGroupTemplateName = new ResourceString("cyvirex.model.new.group.template.name", "new group");

        public static ResourceString ModelEplanSchemeTemplateName = new ResourceString("cyvirex.model.eplan.schemete.template.name", "EPLAN scheme");

        /// <summary>
        /// Plain template text with no placeholder.
        /// </summary>
        public static ResourceString ModelImportScriptTemplateName = new ResourceString("cyvirex.model.import.script.template.name", "Import script");
        #endregion


        #region Configuration Error Handling
        // global config is missing
        public static ResourceString GlobalConfig = new ResourceString("cyvirex.configuration.globalconfig", "Cannot find global config");

        // local config is missing
        public static ResourceString LocalConfig = new ResourceString("cyvirex.configuration.localconfig", "Cannot find local config");

        // global scheme is missing
        public static ResourceString GlobalScheme = new ResourceString("cyvirex.configuration.scheme1", "Cannot find scheme1.xsd (global config scheme)");

        // local scheme is missing
        public static ResourceString LocalScheme = new ResourceString("cyvirex.configuration.scheme2", "Cannot find scheme0.xsd  (local config scheme)");

        /// <summary>
        /// Each of these configuration messages takes one {0} argument through Format.
        /// </summary>
        public static ResourceString ReadLocalConfig = new ResourceString("cyvirex.configuration.read.local.config", "Cannot read local configuration: {0}");

        public static ResourceString ReadGlobalConfig = new ResourceString("cyvirex.configuration.read.global.config", "Cannot read global configuration: {0}");


        public static ResourceString WriteLocalConfig = new ResourceString("cyvirex.configuration.write.local.config", "Cannot write local configuration: {0}");
        /// <summary>
        /// Global and local variants have separate ids, so each can be worded differently per
        /// language.
        /// </summary>
        public static ResourceString WriteGlobalConfig = new ResourceString("cyvirex.configuration.write.global.config", "Cannot write global configuration: {0}");

        // Could not copy local config to work folder
        public static ResourceString LocalConfigCopyError = new ResourceString("cyvirex.configuration.copy.local.config", "Cannot copy local configuration to user specific folder: '{0}'");


        #endregion
    }
}
