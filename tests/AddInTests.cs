/*
 * Drives the add-in end to end from a test class. Each test plays the host's start-up: it calls
 * the module's register and init callbacks, fires the host events and runs the add-in's actions.
 * The constructor empties the static registries the add-in writes to, then fills them with one
 * open and selected project of six terminals and the part records those terminals point to. The
 * tests then check the outputs: ribbon entries, notifications, export files, the check's messages
 * and log lines. Each test gets a fresh instance, so the shared setup is rebuilt every time, and
 * Dispose removes the test data folder.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cyvirex.Application;
using Cyvirex.Application.Framework;
using Cyvirex.Application.Localization;
using Cyvirex.Common.Tools;
using Cyvirex.Configuration;
using Cyvirex.Gui.View;
using Cyvirex.Model;
using Eplan.EplAddin.RenroDex;
using Eplan.EplApi.ApplicationFramework;
using Eplan.EplApi.DataModel;
using Eplan.EplApi.DataModel.EObjects;
using Eplan.EplApi.EServices;
using Eplan.EplApi.Gui;
using Eplan.EplApi.HEServices;
using Eplan.EplApi.MasterData;
using Xunit;

namespace Cyvirex.Tests
{
    /// <summary>
    /// The add-in's classes on the EPLAN API stand-in, the test doing the host's part (settings,
    /// a project, parts).
    /// </summary>
    public class AddInTests : IDisposable
    {
        /// <summary>
        /// The add-on is installed with the print program path set, so the export tests find a
        /// program to call.
        /// </summary>
        private readonly TestData _data = new TestData(TestData.MPrintPro);
        /// <summary>
        /// Every notification the add-in raises is recorded here as "kind: title: message", and
        /// answers to questions are taken from its queue.
        /// </summary>
        private readonly RecordingNotifier _notifier = new RecordingNotifier();
        private readonly string _addOnFolder;
        private readonly Project _project = new Project("Example");

        public AddInTests()
        {
            // Installing the add-on gives the folder that the ribbon icon path is built from in
            // the first test.
            _addOnFolder = _data.InstallAddOn();
            ServiceProvider.RegisterService(typeof(INotifier), _notifier);
            // These registries are static and outlive a test instance, so they are emptied before
            // this test's project and parts are added; otherwise ribbon tabs, checks or projects
            // from an earlier test would still be there. The first three lists are private fields,
            // reached through Field.
            foreach (var list in new[] { Field(typeof(RibbonBar), "AllTabs"), Field(typeof(Verification), "Registered"), Field(typeof(Eplan.EplApi.ApplicationFramework.EventHandler), "Listeners"),
                         ProjectManager.Opened, SelectionSet.Selected, MDPartsManagement.Parts })
            {
                list.Clear();
            }
            // PUBLIC is pointed into the test root, so any path the add-in builds from it stays
            // inside the data that Dispose removes.
            var publicFolder = Path.Combine(_data.Root, "public");
            TestData.LinkBackslashFolder(publicFolder);
            Environment.SetEnvironmentVariable("PUBLIC", publicFolder);
            // The export test reads the print program's command lines and CSV rows back from this
            // log.
            Environment.SetEnvironmentVariable("MPRINTPRO_LOG", Path.Combine(_data.Root, "mprint.log"));
            // The template's placeholder paths are swapped for real ones. Rel A gets the terminals
            // scheme and script, and Rel C gets the devices pair. $(EXAMPLE) stays in the text,
            // and the add-in resolves it to TestData.Example, as the missing-scheme test expects
            // with Path.Combine(TestData.Example, "LB.None.xml").
            File.WriteAllText(_data.GlobalConfigPath, TestData.GlobalXml
                .Replace("<EplanScheme>a.xml", "<EplanScheme>$(EXAMPLE)/LB.Terminals.xml").Replace("<ImportScript>a.mis", "<ImportScript>" + Path.Combine(TestData.Example, "Terminals.mis"))
                .Replace("<EplanScheme>c.xml", "<EplanScheme>$(EXAMPLE)/LB.Devices.xml").Replace("<ImportScript>c.mis", "<ImportScript>" + Path.Combine(TestData.Example, "Devices.mis")));

            // A single entry, "de_DE;en_US", which the relations dialog shows as the two languages
            // de_DE and en_US.
            _project.Settings.Values["TRANSLATEGUI.TRANSLATE_LANGUAGES"] = new System.Collections.Generic.List<string> { "de_DE;en_US" };
            // Each terminal lists its parts in order, and the export writes them comma-joined
            // after the name, e.g. "X1:1;TB-100,MK-21".
            _project.Objects.Add(Terminal("X1:1", "TB-100", "MK-21"));
            _project.Objects.Add(Terminal("X1:2", "TB-100", "MK-22"));
            _project.Objects.Add(Terminal("X1:3", "TB-100", "EC-5"));
            _project.Objects.Add(Terminal("X1:4", "TB-200", "MK-21"));
            // The null part gives an article reference with no article: the export leaves it out
            // ("X1:5;MK-21"), and the check reports the terminal on the error output instead of as
            // a message.
            _project.Objects.Add(Terminal("X1:5", null, "MK-21"));
            // TB-999 has no part record below, so the check names X1:6.
            _project.Objects.Add(Terminal("X1:6", "TB-999", "MK-21"));
            // With exactly one project open, the action is enabled even when nothing is selected.
            ProjectManager.Opened.Add(_project);
            SelectionSet.Current = _project;
            SelectionSet.Selected.Add(_project);
            // TB-100 carries its accessories in two forms: a referenced accessory list holding
            // MK-22 and EC-5, and a direct position naming MK-21. This is why X1:1 and X1:2 pass
            // the check.
            MDPartsManagement.Parts.Add(Part("TB-100", MDPartsDatabaseItem.Enums.ProductGroup.Electrical, "0",
                new MDAccessoryPosition { Type = MDPartsDatabaseItem.Enums.Type.AccessoryListReference, AccessoryList = new MDAccessoryList
                {
                    AccessoryListPositions = new[] { new MDAccessoryListPosition { PartNr = "MK-22" }, new MDAccessoryListPosition { PartNr = "EC-5" } }
                } },
                new MDAccessoryPosition { Type = MDPartsDatabaseItem.Enums.Type.AccessoryList, Name = "MK-21" }));
            // TB-200 has no accessory positions, so X1:4 with MK-21 is reported.
            MDPartsManagement.Parts.Add(Part("TB-200", MDPartsDatabaseItem.Enums.ProductGroup.Electrical, "0"));
            // The subgroup strings are set into ARTICLE_PRODUCTSUBGROUP; EC-5's "5" differs from
            // the "7" of the marking parts.
            MDPartsManagement.Parts.Add(Part("MK-21", MDPartsDatabaseItem.Enums.ProductGroup.Accessories, "7"));
            MDPartsManagement.Parts.Add(Part("MK-22", MDPartsDatabaseItem.Enums.ProductGroup.Accessories, "7"));
            MDPartsManagement.Parts.Add(Part("EC-5", MDPartsDatabaseItem.Enums.ProductGroup.Accessories, "5"));
        }

        /// <summary>
        /// Reads a non-public static field through reflection and casts it to IList. A wrong name
        /// gives a null field and fails with a NullReferenceException.
        /// </summary>
        private static IList Field(Type type, string name) => (IList)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        /// <summary>
        /// Builds a terminal with one article reference per part number in the given order, each
        /// article with an empty variant number. A null number gives a reference without an
        /// article.
        /// </summary>
        private static Terminal Terminal(string name, params string[] parts) => new Terminal
        {
            Name = name,
            ArticleReferences = parts.Select(p => new ArticleReference { Article = p == null ? null : new Article { PartNr = p, VariantNr = "" } }).ToArray()
        };

        /// <summary>
        /// The accessory positions are handed over as given, and an empty params array leaves the
        /// part without accessories.
        /// </summary>
        private static MDPart Part(string partNr, MDPartsDatabaseItem.Enums.ProductGroup group, string subgroup, params MDAccessoryPosition[] positions)
        {
            var part = new MDPart { PartNr = partNr, ProductGroup = group, AccessoryPositions = positions };
            part.Properties.ARTICLE_PRODUCTSUBGROUP = subgroup;
            return part;
        }

        /// <summary>
        /// EPLAN's start of the add-in: the module with its services and configuration, and its check.
        /// </summary>
        private AddInModule StartAddIn()
        {
            var module = new AddInModule();
            var loadOnStart = false;
            // The order follows the host: register, which can set the load-on-start flag by
            // reference, then init, then GUI init. The check is registered last, so Check knows
            // the add-in's verification before any test runs it.
            module.OnRegister(ref loadOnStart);
            module.OnInit();
            module.OnInitGui();
            Check.Register(new MppInterfaceVerification());
            return module;
        }

        /// <summary>
        /// The launcher type is not public, so it is looked up by name in the add-in's assembly and
        /// created with its non-public constructor allowed.
        /// </summary>
        private static IEplanCyvirexAddIn ActionLauncher() =>
            (IEplanCyvirexAddIn)Activator.CreateInstance(typeof(AddInModule).Assembly.GetType("Eplan.EplAddin.RenroDex.ActionLauncher"), true);

        /// <summary>
        /// The texts of the project's messages, in the order they were added.
        /// </summary>
        private string[] Messages() => _project.Messages.Select(m => m.Text).ToArray();

        [Fact]
        public void The_add_in_registers_builds_and_removes_its_ribbon_and_starts_its_services()
        {
            // The icon file is written before start, so the command's icon path points to an
            // existing file.
            var icon = _addOnFolder + Var.IconPath;
            File.WriteAllText(icon, "<svg />");
            var module = StartAddIn();
            // The ribbon is built only on the main-start event and removed again on main-end.
            Eplan.EplApi.ApplicationFramework.EventHandler.Fire("Eplan.EplApi.OnMainStart", null);

            var tab = new RibbonBar().Tabs.Single();
            var command = tab.CommandGroups.Single().GetCommands(false).Values.Single();
            // The tab, its single group and single command carry the names, action and icon from
            // Var. Single makes the test fail if a second tab, group or command was added.
            Assert.Equal(new[] { Var.Title, Var.RibbonGroupName, Var.MenuItemName, Var.ActionName, icon },
                new[] { tab.Name, tab.CommandGroups[0].Name, command.Text, command.ActionCommandLine, command.Icon.Path });
            // Shows that init has loaded the global config through the registered IConfigManager,
            // and the next line shows the translations are loaded.
            Assert.Equal(new int?[] { 7, null }, ServiceProvider.GetService<IConfigManager>().GlobalConfig.MarkingMaterialSubgroups);
            Assert.Equal("Save", StringDefinitions.GuiSaveButtonLabel.Value);

            Eplan.EplApi.ApplicationFramework.EventHandler.Fire("Eplan.EplApi.OnMainEnd", null);
            Assert.Empty(new RibbonBar().Tabs);
            var loadOnStart = false;
            // Registering again adds the tab without a main-start event, and unregistering takes
            // it away.
            module.OnRegister(ref loadOnStart);
            Assert.Single(new RibbonBar().Tabs);
            module.OnUnregister();
            Assert.Empty(new RibbonBar().Tabs);
        }

        [Fact]
        public void RenroDexAction_is_enabled_with_one_project_or_a_selected_one_and_opens_the_dialog_in_the_users_languages()
        {
            var action = new MppInterfaceAction();
            var context = new ActionCallingContext();
            SelectionSet.Selected.Clear();
            // With no selection, enabling depends on the open projects: one open project gives
            // true. A second open project makes the target unclear and gives false. Selecting the
            // project makes it true again, and no open project at all gives false.
            Assert.True(action.Enabled(Var.ActionName, context));
            ProjectManager.Opened.Add(new Project("Other"));
            Assert.False(action.Enabled(Var.ActionName, context));
            SelectionSet.Selected.Add(_project);
            Assert.True(action.Enabled(Var.ActionName, context));
            ProjectManager.Opened.Clear();
            Assert.False(action.Enabled(Var.ActionName, context));
            // Re-opening the project before start so the dialog has a project for its languages.
            ProjectManager.Opened.Add(_project);

            StartAddIn();
            // The handler runs when the relations dialog appears. It checks the language box and
            // closes the dialog, so Execute returns and the Gui can be disposed.
            using (new Gui().On<RelationsView>(view =>
            {
                var languages = EditorTests.Control<ComboBox>(view, "cmbLanguage");
                // The two languages come from the project's TRANSLATE_LANGUAGES value set in the
                // constructor; en_US is the one preselected.
                Assert.Equal(new object[] { "de_DE", "en_US" }, languages.Items.Cast<object>());
                Assert.Equal("en_US", languages.SelectedItem);
                view.Close();
            }))
            {
                Assert.True(action.Execute(context));
            }
        }

        [Fact]
        public void Export_labels_the_project_or_the_selection_into_a_temp_file_with_the_scheme()
        {
            StartAddIn();
            var relation = new RelationItem("Rel A", "$(EXAMPLE)/LB.Terminals.xml", "a.mis", "en_US", true);

            // With the project selected, every terminal is exported. The relation "Rel A" with
            // scheme LB.Terminals.xml goes to "Rel A_Terminals.csv" in the temp folder, one line
            // per terminal.
            var whole = ActionLauncher().Export(relation);
            Assert.Equal(Path.Combine(Path.GetTempPath(), "Rel A_Terminals.csv"), whole);
            Assert.Equal(new[] { "X1:1;TB-100,MK-21", "X1:2;TB-100,MK-22", "X1:3;TB-100,EC-5", "X1:4;TB-200,MK-21", "X1:5;MK-21", "X1:6;TB-999,MK-21" }, File.ReadAllLines(whole));

            SelectionSet.Selected.Clear();
            // With a single terminal selected instead of the project, only X1:3 is written.
            SelectionSet.Selected.Add(_project.Objects[2]);
            Assert.Equal(new[] { "X1:3;TB-100,EC-5" }, File.ReadAllLines(ActionLauncher().Export(relation)));

            // The probe for the temp file keeps a file that is already there.
            var existing = Path.Combine(_data.Root, "existing.csv");
            File.WriteAllText(existing, "kept");
            // Calls the add-in's non-public probe through reflection; it reports true for a path
            // that already exists, and the next assertion shows it leaves the file's content as it
            // was.
            Assert.True((bool)typeof(AddInModule).Assembly.GetType("Eplan.EplAddin.RenroDex.SchemeHelper").GetMethod("CheckIfFileCanBeCreated").Invoke(null, new object[] { existing }));
            Assert.Equal("kept", File.ReadAllText(existing));
        }

        [Fact]
        public void Export_with_a_missing_labelling_scheme_reports_it_and_gives_an_empty_path()
        {
            StartAddIn();
            var relation = new RelationItem("Rel X", "$(EXAMPLE)/LB.None.xml", "a.mis", "en_US", true);

            // A scheme file that does not exist gives an empty path instead of an exception, and
            // exactly one error is shown, naming the relation and the resolved scheme path.
            Assert.Equal("", ActionLauncher().Export(relation));
            Assert.Equal("error: " + StringDefinitions.EplanAddinDefaultMessageTitle + ": "
                + StringDefinitions.EplanAddinLabellingSchemeDoesNotExist.Format("Rel X", Path.Combine(TestData.Example, "LB.None.xml")), _notifier.Shown.Single());
        }

        [Fact]
        public void The_check_action_runs_only_its_check_counts_new_errors_asks_and_restores_the_last_used_scheme()
        {
            StartAddIn();
            var other = new OtherCheck();
            Check.Register(other);
            // The settings file defines a check scheme named "Previous", which is read into the
            // project and marked as last used. The test can then see whether the action puts that
            // choice back after switching to its own scheme.
            var previous = Path.Combine(_data.Root, "previous.xml");
            File.WriteAllText(previous, "<Settings><CAT name=\"PROJECT\"><MOD name=\"XEsInspectionGui\"><LEV1 name=\"Scheme_Verifications\"><LEV2 name=\"Previous\" /></LEV1></MOD></CAT></Settings>");
            new ProjectSettings(_project).ReadSettings(previous);
            _project.Settings.LastUsed["XEsInspectionGui.Scheme_Verifications"] = "Previous";
            // An error message from before the run; the expected message list below has no entry
            // for the project itself, so it is not among the results.
            _project.Messages.Add(new ProjectMessage(IMessage.Classification.ERROR, "old", _project));
            // The queued No answers the question about the errors found, and Execute then returns
            // false.
            _notifier.Answers.Enqueue(DialogResult.No);

            Assert.False(new RunCyviRexCheckAction().Execute(new ActionCallingContext()));

            // Only terminals X1:3, X1:4 and X1:6 get messages; X1:5, which has no article, gets
            // none.
            Assert.Equal(new[] { "X1:3", "X1:4", "X1:6" }, _project.Messages.Select(m => m.Object.Name));
            Assert.False(other.Ran);
            // The scheme file written for the run switches the two checks differently, one entry
            // with VerificationType 1 and the other with 0, and the other check did not run.
            var scheme = File.ReadAllText(CheckConfigurationFolder.GetPathToQualityCheckSchemeFile());
            Assert.Matches("<LEV4 name=\"999200\">\\s*<Setting name=\"VerificationType\"[^>]*>\\s*<Val>1</Val>", scheme);
            Assert.Matches("<LEV4 name=\"999201\">\\s*<Setting name=\"VerificationType\"[^>]*>\\s*<Val>0</Val>", scheme);
            // After the run, the last used scheme is back to "Previous".
            Assert.Equal("Previous", _project.Settings.LastUsed["XEsInspectionGui.Scheme_Verifications"]);
            Assert.Equal("question: " + StringDefinitions.EplanAddinDefaultMessageTitle + ": " + StringDefinitions.EplanAddinVerificationFoundErrorsErrorMessage, _notifier.Shown.Single());

            // Answering Yes to the same question makes Execute return true.
            _notifier.Answers.Enqueue(DialogResult.Yes);
            Assert.True(new RunCyviRexCheckAction().Execute(new ActionCallingContext()));
            // Removing indexes 2 to 5 (X1:3 to X1:6) leaves X1:1 and X1:2, which pass. The third
            // run finds no errors, asks nothing and returns true.
            _project.Objects.RemoveRange(2, 4);
            Assert.True(new RunCyviRexCheckAction().Execute(new ActionCallingContext()));
            // Two questions in all, one for each of the first two runs.
            Assert.Equal(2, _notifier.Shown.Count);
        }

        /// <summary>
        /// Another registered check, which the add-in's check scheme disables.
        /// </summary>
        private class OtherCheck : Verification
        {
            /// <summary>
            /// Set when the check is asked to inspect an object, so the test can see that the
            /// add-in's run skipped it.
            /// </summary>
            public bool Ran;
            public override void Execute(StorableObject oStorable) => Ran = true;
            public override void OnEndInspection() { }
            public override void OnRegister(ref string strName, ref int iOrdinal) => strName = "Other";
            public override void OnStartInspection(bool bOnline) { }
            public override string GetMessageText() => "other";
            public override void DoHelp() { }
            /// <summary>
            /// Registers under region Externals with message id 201 and leaves creator,
            /// classification and ordinal as the caller passed them.
            /// </summary>
            public override void OnRegister(ref string strCreator, ref IMessage.Region eRegion, ref int iMessageId, ref IMessage.Classification eClassification, ref int iOrdinal)
            {
                eRegion = IMessage.Region.Externals;
                iMessageId = 201;
            }
        }

        [Fact]
        public void The_terminal_check_passes_a_marking_accessory_on_the_main_parts_list_and_names_the_others()
        {
            // X1:7 pairs TB-100 with MK-23, a part of subgroup 7 that TB-100 does not list, so it
            // must be reported as well.
            _project.Objects.Add(Terminal("X1:7", "TB-100", "MK-23"));
            MDPartsManagement.Parts.Add(Part("MK-23", MDPartsDatabaseItem.Enums.ProductGroup.Accessories, "7"));
            StartAddIn();
            // The check writes the missing-part report for X1:5 to the error output, so it is
            // captured in a StringWriter.
            var error = new StringWriter();
            var oldError = Console.Error;
            Console.SetError(error);
            try
            {
                new Check().VerifyProject(_project);
            }
            finally
            {
                // Restored in finally so the console is not left writing to the StringWriter if
                // the check throws.
                Console.SetError(oldError);
            }

            // One message per failing terminal, in project order: X1:3's EC-5 is in subgroup 5,
            // TB-200 lists no accessories, TB-999 has no part record, and MK-23 is not listed on
            // TB-100.
            Assert.Equal(new[]
            {
                StringDefinitions.EplanAddinDoErrorMessageText.Format("X1:3", "TB-100"),
                StringDefinitions.EplanAddinDoErrorMessageText.Format("X1:4", "TB-200"),
                StringDefinitions.EplanAddinDoErrorMessageText.Format("X1:6", "TB-999"),
                StringDefinitions.EplanAddinDoErrorMessageText.Format("X1:7", "TB-100")
            }, Messages());
            Assert.Contains(StringDefinitions.EplanAddinMissingPartError.Format("X1:5"), error.ToString());
            Assert.All(_project.Messages, m => Assert.Equal(IMessage.Classification.ERROR, m.GetCategory()));
        }

        [Fact]
        public void Export_through_the_add_in_prints_each_relation_with_M_Print_PRO()
        {
            StartAddIn();
            using (new Gui().On<RelationsView>(view =>
            {
                // Rel A is already checked in the shared config, so checking Rel C exports two
                // relations.
                EditorTests.Node(view, "Rel C").Checked = true;
                EditorTests.Click(view, "btnExport");
                view.Close();
            }).On<ExportOptionsView>(options => EditorTests.Click(options, "btnOk")))
            {
                new MppInterfaceAction().Execute(new ActionCallingContext());
            }

            var log = File.ReadAllLines(Path.Combine(_data.Root, "mprint.log"));
            Assert.Equal("MPrintPro " + Path.Combine(Path.GetTempPath(), "Rel A_Terminals.csv") + " -ImportFilter:" + Path.Combine(TestData.Example, "Terminals.mis"), log[0]);
            Assert.Equal("X1:1;TB-100,MK-21", log[1]);
            Assert.Equal("MPrintPro " + Path.Combine(Path.GetTempPath(), "Rel C_Devices.csv") + " -ImportFilter:" + Path.Combine(TestData.Example, "Devices.mis"), log[7]);
            Assert.Equal(14, log.Length);
        }

        [Fact]
        public void Export_through_the_add_in_saves_a_folder_per_relation_and_a_master_batch()
        {
            // Switching the last used mode to saving makes Ok in the options dialog save the
            // export instead of printing it. The global config gets a save path before its print
            // program path, pointing to the test root.
            File.WriteAllText(_data.SharedLocalConfig, File.ReadAllText(_data.SharedLocalConfig).Replace("PrintExportFile", "SaveExportFile"));
            File.WriteAllText(_data.GlobalConfigPath, File.ReadAllText(_data.GlobalConfigPath).Replace("<PathToMPrintProExport>", "<PathForSaveExportFile>" + _data.Root + "</PathForSaveExportFile><PathToMPrintProExport>"));
            StartAddIn();
            using (new Gui().On<RelationsView>(view =>
            {
                EditorTests.Node(view, "Rel C").Checked = true;
                EditorTests.Click(view, "btnExport");
                view.Close();
            }).On<ExportOptionsView>(options => EditorTests.Click(options, "btnOk")).OnDialog<SaveFileDialog>((dialog, form) => Gui.Field<Button>(dialog, "openSaveButton").PerformClick()))
            {
                new MppInterfaceAction().Execute(new ActionCallingContext());
            }

            // The save lands in an Export_all folder with a master batch. The batch sets the
            // program path, starts each relation's own batch from its subfolder and waits 5
            // seconds between two starts.
            var folder = Path.Combine(_data.Root, "Export_all");
            Assert.Equal(new[]
            {
                "set MPrintProPath=\"mprint\"",
                "start /B call \"%~dp0\\Rel A\\Export_Rel A.bat\" %MPrintProPath%",
                "timeout 5",
                "start /B call \"%~dp0\\Rel C\\Export_Rel C.bat\" %MPrintProPath%"
            }, File.ReadAllLines(Path.Combine(folder, "Export_all.bat")));
            // Each relation folder holds its batch, its CSV and a copy of the import script.
            Assert.Equal(new[] { "Export_Rel A.bat", "Rel A_Terminals.csv", "Terminals.mis" }, Directory.GetFiles(Path.Combine(folder, "Rel A")).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal("X1:1;TB-100,MK-21", File.ReadAllLines(Path.Combine(folder, "Rel A", "Rel A_Terminals.csv"))[0]);
            Assert.Equal(new[]
            {
                "set MPrintProPath=\"mprint\"",
                "start /B call %MPrintProPath%  \"%~dp0Rel C_Devices.csv\"  -ImportFilter:\"%~dp0Devices.mis\" ",
                "exit"
            }, File.ReadAllLines(Path.Combine(folder, "Rel C", "Export_Rel C.bat")));
        }

        [Fact]
        public void Export_with_multiple_export_writes_the_relation_folders_into_the_picked_folder()
        {
            File.WriteAllText(_data.SharedLocalConfig, File.ReadAllText(_data.SharedLocalConfig).Replace("PrintExportFile", "SaveExportFile"));
            StartAddIn();
            var picked = Path.Combine(_data.Root, "picked");
            Directory.CreateDirectory(picked);
            using (new Gui().On<RelationsView>(view =>
            {
                // With multiple export on, the export asks for a folder instead of a file; Rel C
                // stays unchecked, so only Rel A's folder is written.
                EditorTests.Control<CheckBox>(view, "chkMultipleExport").Checked = true;
                EditorTests.Click(view, "btnExport");
                view.Close();
            }).On<ExportOptionsView>(options => EditorTests.Click(options, "btnOk")).OnDialog<FolderBrowserDialog>((dialog, form) =>
            {
                // The folder is set on the dialog and its private Ok button is clicked, which is
                // how the dialog returns without a user.
                dialog.SelectedPath = picked;
                Gui.Field<Button>(dialog, "okButton").PerformClick();
            }))
            {
                new MppInterfaceAction().Execute(new ActionCallingContext());
            }

            // The picked folder receives the relation folder directly, and an info names the
            // folder.
            Assert.Equal(new[] { "Rel A" }, Directory.GetDirectories(picked).Select(Path.GetFileName));
            Assert.Equal(new[] { "Export_Rel A.bat", "Rel A_Terminals.csv", "Terminals.mis" }, Directory.GetFiles(Path.Combine(picked, "Rel A")).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Contains("info: " + StringDefinitions.ExportedFilesSaveInTitle + ": " + StringDefinitions.ExportedFilesSaveInMessage.Format(picked), _notifier.Shown);
        }

        /// <summary>
        /// Removes the test data folder with the installed add-on, configs and logs.
        /// </summary>
        public void Dispose() => _data.Dispose();
    }
}
