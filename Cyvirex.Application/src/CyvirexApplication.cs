/*
 * Drives the relations dialog. The constructor wires the view's save, export, close and
 * file-picker events to handlers here, loads the global relation list into the view, and listens
 * to the export-options view. An export runs from OnRelationsViewOnExported through DoExport,
 * which has the add-in write one labeling file per checked relation. It then either launches
 * MPrintPro for each file or, in save mode, writes relation folders with batch files. The
 * configuration manager's LocalConfig is shared state: the options handler writes the chosen mode
 * and quality-check flag into it, and the export steps read them back. Services come from
 * ServiceProvider when the object is built, so they must be registered first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Cyvirex.Application.Framework;
using Cyvirex.Application.Localization;
using Cyvirex.Common.Tools;
using Cyvirex.Configuration;
using Cyvirex.Gui;
using Cyvirex.Gui.View;
using Cyvirex.Model;

namespace Cyvirex.Application
{
    public sealed class CyvirexApplication : IDisposable
    {
        private readonly IRelationsModel _relationsModel;
        private readonly IRelationsView _relationsView;
        private readonly IConfigManager _configManager = ServiceProvider.GetService<IConfigManager>();
        private readonly IEplanCyvirexAddIn _eplanCyvirexAddIn = ServiceProvider.GetService<IEplanCyvirexAddIn>();
        private readonly INotifier _notifier = ServiceProvider.GetService<INotifier>();
        /// <summary>
        /// Created once and kept for the object's life; its Changed event is the only place in this
        /// class where the export mode and quality-check flag in LocalConfig are set.
        /// </summary>
        private readonly IExportOptionsView _exportOptionsView = new ExportOptionsView(true);

        #region Initialize

        /// <summary>
        /// Both arguments are required; if either is null the constructor throws before any handler
        /// is attached.
        /// </summary>
        public CyvirexApplication(IRelationsModel relationsModel, IRelationsView relationsView)
        {
            if (relationsModel == null || relationsView == null)
            {
                throw new NullReferenceException("RelationsModel and RelationsView can not be null.");
            }
            _relationsModel = relationsModel;
            _relationsView = relationsView;
            relationsView.Saved += OnSave;
            relationsView.Exported += OnRelationsViewOnExported;
            relationsView.DialogClosing += OnRelationViewDialogClosing;
            relationsView.OpenScheme += OpenSchemeDialog;
            relationsView.OpenScript += OpenScriptDialog;
            // The global config is read before LoadXmlData, because its ListOfRelations is what
            // the view receives.
            _configManager.ReadGlobalConfig();
            _relationsModel.UpdateRelations();
            _relationsView.LoadXmlData(_configManager.GlobalConfig.ListOfRelations);

            _exportOptionsView.Changed += OnOptionsViewOnChanged;
        }

        /// <summary>
        /// Ignores events whose args are not ExportOptionsEventArgs. When SettingOptions is
        /// present, its export mode replaces the one set just before and its quality-check flag is
        /// taken too; otherwise QualityChecks keeps its previous value.
        /// </summary>
        private void OnOptionsViewOnChanged(object sender, EventArgs e)
        {
            ExportOptionsEventArgs eventArgs = e as ExportOptionsEventArgs;
            if (eventArgs == null)
            {
                return;
            }

            _configManager.LocalConfig.LastUsedExportMode = eventArgs.ExportOptions;
            if(eventArgs.SettingOptions != null)
            {
                _configManager.LocalConfig.LastUsedExportMode = eventArgs.SettingOptions.ExportOptions;
                _configManager.LocalConfig.QualityChecks = eventArgs.SettingOptions.QualityChecks;
            }

        }

        #endregion

        #region Export

        /// <summary>
        /// Checks, in order, that the MPrintPro executable exists, that at least one relation is
        /// checked, and that the options dialog was not cancelled; any failed check returns without
        /// exporting. The finally block closes the progress display in every case, including these
        /// early returns.
        /// </summary>
        private void OnRelationsViewOnExported(object sender, EventArgs e)
        {
            try
            {
                if (!File.Exists(_configManager.LocalConfig.PathToMPrintPro))
                {
                    string message = string.Format(StringDefinitions.ExportErrorWrongMPrintProPathMessage,_configManager.LocalConfig.PathToMPrintPro);
                    _notifier.LogError(message);
                    _notifier.ShowError(message,StringDefinitions.ExportErrorWrongMPrintProPathTitle );
                    return;
                }
                // Only relations whose IsChecked is set are exported, in the order the view
                // returns them.
                var itemsToExport = _relationsView.Data.GetAllXmlRelations().Cast<IRelationItem>().Where(i => i.IsChecked).ToList();
                if (!itemsToExport.Any())
                {
                    _notifier.ShowWarning(StringDefinitions.ExportSelectRelationsMessage, StringDefinitions.ExportSelectRelationsTitle);
                    return;
                }
                if (_exportOptionsView.ShowOptions(_configManager.LocalConfig.LastUsedExportMode,_configManager.LocalConfig.QualityChecks) == DialogResult.Cancel)
                {
                    return;
                }
                 // Persists the LocalConfig that the options handler updated, so the chosen mode
                 // and flag are stored before the export starts.
                 _configManager.WriteLocalConfig(_configManager.LocalConfig);
                DoExport(itemsToExport);
            }
            catch (Exception exception)
            {

                // IO failures are logged with only their message, and other exceptions with the
                // exception itself; either way the user is shown the log file path.
                if (exception is IOException)
                {
                    _notifier.LogError(string.Format("{0} :{1}", StringDefinitions.ExportMPrintProErrorMessageTitle,exception.Message));
                }
                else
                {
                    _notifier.LogError(StringDefinitions.ExportMPrintProErrorMessageTitle,exception);
                }
                _notifier.ShowError(string.Format(StringDefinitions.ExportMPrintProErrorMessageMessage, _notifier.GetLogFilePath(null)),StringDefinitions.ExportMPrintProErrorMessageTitle);
                
            }
            finally
            {
                _eplanCyvirexAddIn.Progress(beginPart: 0, actionText: "", endPart: true, dispose: true);
            }
            
        }

        /// <summary>
        /// Progress is split between the project check and the export: with quality checks the
        /// check takes 70 and the export 30, otherwise the export takes 100, with one step per
        /// item. A failed VerifyProject closes the progress and ends the export before any file is
        /// written.
        /// </summary>
        private void DoExport(List<IRelationItem> itemsToExport)
        {
            Dictionary<IRelationItem, string> filesToProceed = new Dictionary<IRelationItem, string>();

            if(_configManager.LocalConfig.QualityChecks)
            {
                _eplanCyvirexAddIn.Progress(true, 70, "Performing Project Check");
                if (!_eplanCyvirexAddIn.VerifyProject())
                {
                    _eplanCyvirexAddIn.Progress(beginPart: 0, actionText: "", endPart: true, dispose: true);
                    return;
                }
            }
            
            _eplanCyvirexAddIn.Progress(beginPart: 0, actionText: "", endPart: true);
            if (_configManager.LocalConfig.QualityChecks)
            {
                _eplanCyvirexAddIn.Progress(true, 30, StringDefinitions.ProgressBarExportingLabeling, itemsToExport.Count());
            }
            else
            {
                _eplanCyvirexAddIn.Progress(true, 100, StringDefinitions.ProgressBarExportingLabeling, itemsToExport.Count());
            }
            _eplanCyvirexAddIn.Progress(beginPart: 0, actionText: "", step: 1);

            // An item reaches filesToProceed only if the add-in returned a non-empty file name and
            // its import script exists; otherwise it is logged and skipped, so the dictionary can
            // hold fewer entries than itemsToExport, or none.
            foreach (IRelationItem item in itemsToExport)
            {
                _notifier.LogInfo(string.Format(StringDefinitions.LogLabelingGenerationStarted, item.RelationName));

                string exportedFileName = _eplanCyvirexAddIn.Export(item);
                _eplanCyvirexAddIn.Progress(beginPart: 0, actionText: "", step: 1);
                if (string.IsNullOrEmpty(exportedFileName))
                {
                    _notifier.LogError(StringDefinitions.LogLabelingGenerationFailed);
                    _eplanCyvirexAddIn.Progress(beginPart: 0, actionText: "");
                    continue;
                }
                _notifier.LogInfo(StringDefinitions.LogLabelingGeneratedFile + exportedFileName);
                if (!File.Exists(item.ImportScript))
                {
                    _notifier.LogError(string.Format(StringDefinitions.ImportScriptNotFoundMessage, item.ImportScript, item.RelationName));
                    _notifier.ShowError(string.Format(StringDefinitions.ImportScriptNotFoundMessage, item.ImportScript, item.RelationName), StringDefinitions.ImportScriptNotFoundTitle);
                    continue;
                }

                filesToProceed.Add(item, exportedFileName);
            }
            _eplanCyvirexAddIn.Progress(beginPart: 0, actionText: "", endPart: true, dispose: true);
            // SaveExportFile mode writes files for later use; every other mode starts MPrintPro
            // directly.
            if (_configManager.LocalConfig.LastUsedExportMode == ExportOptions.SaveExportFile)
            {
                SaveExportFile(filesToProceed);
            }
            else
            {
                ExportToMPrintPro(filesToProceed);
            }
        }

        /// <summary>
        /// Starts one MPrintPro process per file without waiting for it to finish, then sleeps five
        /// seconds on the calling thread before the next one; with three files the loop blocks for
        /// about fifteen seconds.
        /// </summary>
        private void ExportToMPrintPro(Dictionary<IRelationItem, string> filesToProceed)
        {
            foreach (KeyValuePair<IRelationItem, string> item in filesToProceed)
            {
                string parameters = GetMPrintProParameters(item.Value, item.Key.ImportScript, _configManager.LocalConfig.LastUsedExportMode);
                _notifier.LogInfo(string.Format(StringDefinitions.LogExportParametersMessage, parameters));
                RunMprintProProcess(parameters);
                Thread.Sleep(5000);
            }
        }

        /// <summary>
        /// Builds the argument tail: the quoted labeling file, an optional preview flag, and the
        /// quoted import script after -ImportFilter. Example: a.txt and b.mis in OpenExportFile
        /// mode give "a.txt" -p -ImportFilter:"b.mis" with a space at each end; other modes leave
        /// two spaces where -p would be.
        /// </summary>
        private static string GetMPrintProParameters(string labelingFile, string scriptFile, ExportOptions exportOptions, bool relativePaths = false)
        {
            if(relativePaths)
            {
                // With relativePaths only the file names are kept, prefixed by %~dp0, which a
                // batch file expands to its own drive and folder; this matches
                // GenerateFilesForEachRelation copying both files next to the batch.
                labelingFile = @"%~dp0" + Path.GetFileName(labelingFile);
                scriptFile = @"%~dp0" + Path.GetFileName(scriptFile);
            }
            // The -p flag is added only in OpenExportFile mode. The other modes add nothing.
            string preview = exportOptions == ExportOptions.OpenExportFile ? "-p" : "";
            return string.Format(@" ""{0}"" {1} -ImportFilter:""{2}"" ", labelingFile, preview, scriptFile);
        }

        private void SaveExportFile(Dictionary<IRelationItem, string> filesToProceed)
        {
            // The view's multiple-export checkbox chooses between one folder per relation, picked
            // through a folder picker, and a single master batch file, picked through a save
            // dialog.
            if(_relationsView.GetMultipleExport())
            {
                ExportAllRelationsSeparately(filesToProceed);
            }
            else
            {
                ExportAllRelationsTogether(filesToProceed);
            }
        }

        /// <summary>
        /// When a save path is configured, it is created if missing and used as the picker's start
        /// folder. Cancelling, or an empty result, returns without writing anything.
        /// </summary>
        private void ExportAllRelationsSeparately(Dictionary<IRelationItem, string> filesToProceed)
        {
            string currentExportFolder;
            var folderBrowser = new FolderPicker();
            if (!string.IsNullOrEmpty(_configManager.GlobalConfig.PathForSaveExportFile))
            {
                var initialDirectory = Eplan.EplApi.Base.PathMap.SubstitutePath(_configManager.GlobalConfig.PathForSaveExportFile);
                if (!Directory.Exists(initialDirectory))
                {
                    Directory.CreateDirectory(initialDirectory);
                }
                folderBrowser.InputPath = initialDirectory;
            }

            if (folderBrowser.ShowDialog(_relationsView.GetWindowHandle(), false) == false)
            {
                return;
            }

            if (string.IsNullOrEmpty(folderBrowser.ResultPath))
            {
                return;
            }

            currentExportFolder = Path.Combine(folderBrowser.ResultPath);

            // The chosen folder is deleted with all its contents and recreated before the relation
            // folders are written into it.
            CleanDirectory(currentExportFolder);

            var batchFiles = new List<string>();
            GenerateFilesForEachRelation(currentExportFolder, filesToProceed, batchFiles);

            _notifier.ShowInfo(string.Format(StringDefinitions.ExportedFilesSaveInMessage,currentExportFolder),StringDefinitions.ExportedFilesSaveInTitle);

        }

        /// <summary>
        /// Makes the folder exist and be empty: an existing folder is removed recursively and then
        /// recreated. Failures are only logged, so callers go on writing even if the folder could
        /// not be cleaned or created.
        /// </summary>
        private void CleanDirectory(string currentExportFolder)
        {
            try
            {
                if (!Directory.Exists(currentExportFolder))
                {
                    Directory.CreateDirectory(currentExportFolder);
                }
                else
                {
                    Directory.Delete(currentExportFolder,true);
                    Directory.CreateDirectory(currentExportFolder);
                }
            }
            catch (Exception e)
            {
                _notifier.LogError(StringDefinitions.LogUnexpectedExceptionMessage);
                _notifier.LogError(e.Message);
            }
        }

        /// <summary>
        /// The chosen file name also names a folder beside it: picking out\Export_all.bat gives
        /// baseFolderPath out\Export_all, and the master batch is written inside it as
        /// out\Export_all\Export_all.bat.
        /// </summary>
        private void ExportAllRelationsTogether(Dictionary<IRelationItem, string> filesToProceed)
        {
            string baseFolderPath;
            string fileName;
            using (var saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Reset();
                saveFileDialog.Title = StringDefinitions.GuiFolderBrowserExportFileDescription;
                if (!string.IsNullOrEmpty(_configManager.GlobalConfig.PathForSaveExportFile))
                {
                    var initialDirectory = Eplan.EplApi.Base.PathMap.SubstitutePath(_configManager.GlobalConfig.PathForSaveExportFile);
                    if (!Directory.Exists(initialDirectory))
                    {
                        Directory.CreateDirectory(initialDirectory);
                    }
                    saveFileDialog.InitialDirectory = initialDirectory;
                }
                saveFileDialog.FileName = Var.FileName;
                saveFileDialog.Filter = "Batch files (*.bat)|*.bat|All files (*.*)|*.*";

                DialogResult result = saveFileDialog.ShowDialog();
                if (result == DialogResult.Cancel)
                {
                    return;
                }

                string fullFilePath = saveFileDialog.FileName;
                fileName = Path.GetFileName(fullFilePath);
                string directory = Path.GetDirectoryName(fullFilePath);
                string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fullFilePath);
                baseFolderPath = Path.Combine(directory, fileNameWithoutExtension);
            }
            GenerateFiles(baseFolderPath, fileName, filesToProceed);

            _notifier.LogInfo(string.Format(StringDefinitions.LogSaveExportFile, Path.Combine(baseFolderPath,fileName)));
            _notifier.ShowInfo(string.Format(StringDefinitions.ExportedFilesSaveInMessage,baseFolderPath),StringDefinitions.ExportedFilesSaveInTitle);
        }

        /// <summary>
        /// Empties the base folder, writes the per-relation folders, then writes the master batch.
        /// The master sets MPrintProPath and starts each relation batch in the background, with
        /// timeout 5 before every launch after the first; for two relations the lines are set,
        /// start, timeout 5, start.
        /// </summary>
        private void GenerateFiles(string baseFolderPath, string fileName, Dictionary<IRelationItem, string> filesToProceed)
        {
            CleanDirectory(baseFolderPath);
            var batchFiles = new List<string>();
            GenerateFilesForEachRelation(baseFolderPath, filesToProceed, batchFiles);
            using (var outputFile = new StreamWriter(Path.Combine(baseFolderPath, fileName)))
            {
                int batchFiles_Index = 0;
                outputFile.WriteLine(@"set MPrintProPath=""" + _configManager.GlobalConfig.PathToMPrintProExport + "\"");
                foreach (string batchItem in batchFiles)
                {
                    if (batchFiles_Index > 0)
                    {
                        outputFile.WriteLine(@"timeout 5");
                    }
                    // Directory.GetParent(batchItem).Name is the relation folder name, so the path
                    // resolves relative to wherever the master batch sits.
                    outputFile.WriteLine(@"start /B call " + "\"" + @"%~dp0\" + Directory.GetParent(batchItem).Name + @"\" + Path.GetFileName(batchItem) + "\"" + @" %MPrintProPath%");
                    batchFiles_Index++;
                }
            }
        }

        /// <summary>
        /// For each entry, creates a folder named after the relation, copies the labeling file and
        /// import script into it, and writes a batch that runs MPrintPro on those copies. The paths
        /// of the written batches are appended to batchFiles in dictionary order for GenerateFiles.
        /// </summary>
        private void GenerateFilesForEachRelation(string currentExportFolder, Dictionary<IRelationItem, string> filesToProceed, List<string> batchFiles)
        {
            var proceedRelations = new List<string>();

            foreach (KeyValuePair<IRelationItem, string> item in filesToProceed)
            {
                try
                {
                    string relationPathName = PathTool.RemoveIllegalCharactersFromString(item.Key.RelationName);
                    var n = 1;
                    var relationFolderName = relationPathName;
                    // Folder names are made unique with a numeric suffix: three relations cleaned
                    // to Motor get the folders Motor, Motor1 and Motor2.
                    while (proceedRelations.Contains(relationFolderName))
                    {
                        relationFolderName = relationPathName + n;
                        n++;
                    }
                    proceedRelations.Add(relationFolderName);
                    string batchNameWithoutExtension = @"Export_" + relationFolderName;
                    string currentRelationFolder = Path.Combine(currentExportFolder, relationFolderName);
                    string labelingFileName = Path.GetFileName(item.Value);
                    string scriptFileName = Path.GetFileName(item.Key.ImportScript);

                    if (labelingFileName == null || scriptFileName == null)
                    {
                        throw new ArgumentNullException();
                    }
                    // A leftover folder of the same name is removed, because File.Copy without
                    // overwrite fails on an existing target.
                    if (Directory.Exists(currentRelationFolder))
                    {
                        var directory = new DirectoryInfo(currentRelationFolder);
                        directory.Delete(true);
                    }
                    Directory.CreateDirectory(currentRelationFolder);

                    string batchNameWithExtension = batchNameWithoutExtension + ".bat";
                    string labelingFilePath = Path.Combine(currentRelationFolder, labelingFileName);
                    string scriptFilePath = Path.Combine(currentRelationFolder, scriptFileName);


                    File.Copy(item.Value, labelingFilePath);
                    _notifier.LogInfo(string.Format(StringDefinitions.LogSaveExportFile, labelingFilePath));
                    File.Copy(item.Key.ImportScript, scriptFilePath);
                    _notifier.LogInfo(string.Format(StringDefinitions.LogSaveExportFile, scriptFilePath));

                    string parameters = GetMPrintProParameters(item.Value, item.Key.ImportScript, ExportOptions.SaveExportFile, true );
                    string batchFilePath = Path.Combine(currentRelationFolder, batchNameWithExtension);
                    using (var outputFile = new StreamWriter(batchFilePath))
                    {
                        // Each relation batch sets MPrintProPath from the global export path,
                        // starts it in the background with the relative parameters, and exits.
                        outputFile.WriteLine(@"set MPrintProPath=""" + _configManager.GlobalConfig.PathToMPrintProExport + "\"");
                        outputFile.WriteLine(@"start /B call %MPrintProPath% " + parameters);
                        outputFile.WriteLine(@"exit");
                    }
                    _notifier.LogInfo(string.Format(StringDefinitions.LogSaveExportFile, batchFilePath));
                    batchFiles.Add(batchFilePath);
                    _notifier.LogInfo(string.Format(StringDefinitions.LogSaveExportFile, Path.Combine(currentExportFolder, batchFilePath)));
                }
                catch (Exception exception)
                {
                    // A failing relation is logged and skipped and its batch is not added, so the
                    // master batch leaves it out while the others still run.
                    _notifier.LogError(exception.Message);
                    _notifier.LogError(exception.StackTrace);
                }
            }
        }

        /// <summary>
        /// Starts MPrintPro from the local config path without a shell and without waiting.
        /// Disposing the Process object releases its handle but leaves the started program running.
        /// </summary>
        private void RunMprintProProcess(string parameters)
        {
            using (var process = new System.Diagnostics.Process())
            {
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.FileName = _configManager.LocalConfig.PathToMPrintPro;
                process.StartInfo.Arguments = parameters;
                process.Start();
            }
        }




        #endregion


        #region RelationsView

        /// <summary>
        /// The chosen scheme path passes through ChangePathToVariable before the view stores it,
        /// while the script dialog stores its path unchanged. The first filter offers only files
        /// matching LB.*.xml.
        /// </summary>
        private void OpenSchemeDialog(object sender, EventArgs e)
        {
            using (var openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = StringDefinitions.GuiFileBrowserScheme;
                openFileDialog.InitialDirectory = _configManager.GlobalConfig.PathToSchemesFolder;
                openFileDialog.Filter = string.Format("{0} (LB.*.xml)|LB.*.xml|{0} (*.xml)|*.xml",StringDefinitions.GuiNameOfSchemeFile);
                openFileDialog.RestoreDirectory = false;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    _relationsView.SetPathToScheme(_eplanCyvirexAddIn.ChangePathToVariable(openFileDialog.FileName));
                }
            }
        }

        private void OpenScriptDialog(object sender, EventArgs e)
        {
            using (var openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = StringDefinitions.GuiFileBrowserScript;
                openFileDialog.InitialDirectory = _configManager.GlobalConfig.PathToScriptsFolder;
                openFileDialog.Filter = string.Format("{0} (*.mis)|*.mis|{1} (*.vkx)|*.vkx", StringDefinitions.GuiNameOfScriptFile, StringDefinitions.GuiNameOfScriptFileVkx);
                openFileDialog.RestoreDirectory = false;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    _relationsView.SetPathToScript(openFileDialog.FileName);
                }
            }
        }

        #endregion

        #region SaveChanges

        /// <summary>
        /// Writes the relations, then the dialog's position and size; the position and size are
        /// saved even when the relations save fails.
        /// </summary>
        private void OnSave(object sender, EventArgs e)
        {
           SaveRelations();
           _relationsModel.SaveAttribiutesOfDialog(_relationsView.LocationOfDialog,_relationsView.SizeOfDialog);
        }

        /// <summary>
        /// The confirmation, relation refresh and config reread happen only when the model reports
        /// a successful save.
        /// </summary>
        private void SaveRelations()
        {
            if (_relationsModel.Save(_relationsView.Data))
            {
                _relationsView.SavedMessage();
                _relationsModel.UpdateRelations();
                // The close compares the file with the last read global config, so what was saved
                // is read back as that config.
                _configManager.ReadGlobalConfig();
            }
        }

        /// <summary>
        /// The multiple-export choice is written to the local config on every close. canSave is
        /// true when the relations in the view differ from those in the freshly read global config.
        /// In that case the user is asked whether to save, with a different question depending on
        /// whether the model reports a configuration change. Dialog position and size are saved
        /// whatever the answer.
        /// </summary>
        private void OnRelationViewDialogClosing(object sender, EventArgs e)
        {
           LocalConfig localConfig = _configManager.ReadLocalConfig();
            localConfig.MultipleExport = _relationsView.GetMultipleExport();
            _configManager.WriteLocalConfig(localConfig);
            var globalXmlTreeStructure = _configManager.ReadGlobalConfig().ListOfRelations;
            var guiXmlTreeStructure = _relationsView.Data;
            var canSave = !globalXmlTreeStructure.Equals(guiXmlTreeStructure);
            
            if (_relationsModel.IsConfigurationChanged())
            {
                if (canSave)
                {
                    if (_relationsView.GuiConfigurationChangedQuestion() == DialogResult.Yes)
                    {
                        if (_relationsModel.Save(_relationsView.Data))
                        {
                            _relationsView.SavedMessage();
                        }
                    }
                }
            }
            else
            {
                if (canSave && _relationsView.GuiUserConfigurationChangedQuestion() == DialogResult.Yes)
                {
                    if (_relationsModel.Save(_relationsView.Data))
                    {
                        _relationsView.SavedMessage();
                    }
                }
            }
            _relationsModel.SaveAttribiutesOfDialog(_relationsView.LocationOfDialog, _relationsView.SizeOfDialog);
        }

        #endregion

        #region Finalize

        /// <summary>
        /// Disposes both views; the model is not disposed here.
        /// </summary>
        public void Dispose()
        {
            _relationsView.Dispose();
            _exportOptionsView.Dispose();
        }

        #endregion
    }
}
