/*
 * Tests the standalone relations editor. RunEditor invokes the assembly's entry point inside a
 * Gui, which handles each dialog or file prompt with the steps the test queued. The tests check
 * what the run leaves behind: the user copy, the global config, the log and the recorded
 * notifications. The later tests build the dialog directly from a deserialized global config, with
 * no start-up. The static helpers find controls by their field names and tree nodes by text, and
 * AddInTests uses them too.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cyvirex.Application;
using Cyvirex.Application.Framework;
using Cyvirex.Application.Localization;
using Cyvirex.Common.Tools;
using Cyvirex.Configuration;
using Cyvirex.Configuration.XmlTreeStructure;
using Cyvirex.Gui.TreeNodes;
using Cyvirex.Gui.View;
using Syncfusion.Windows.Forms.Tools.MultiColumnTreeView;
using Xunit;

namespace Cyvirex.Tests
{
    /// <summary>
    /// The standalone relations editor, started through its own Main with the built-in mock add-in,
    /// its dialog driven by steps; then the rules of the dialog.
    /// </summary>
    public class EditorTests : IDisposable
    {
        /// <summary>
        /// The add-on is installed with the print program path set, and every test starts from a
        /// fresh copy of the shared configs.
        /// </summary>
        private readonly TestData _data = new TestData(TestData.MPrintPro);
        private readonly RecordingNotifier _notifier = new RecordingNotifier();

        public EditorTests()
        {
            _data.InstallAddOn();
            ServiceProvider.RegisterService(typeof(INotifier), _notifier);
        }

        internal static void RunEditor(Gui gui)
        {
            // The Gui is disposed after the entry point returns, whether or not the queued steps
            // ran.
            using (gui)
            {
                typeof(Startup).Assembly.EntryPoint.Invoke(null, null);
            }
        }

        /// <summary>
        /// Reads a form's control from its field of that name, so the tests drive the same
        /// instances the form's handlers use.
        /// </summary>
        internal static T Control<T>(Form view, string name) => Gui.Field<T>(view, name);

        internal static void Click(Form view, string button) => Control<Button>(view, button).PerformClick();

        /// <summary>
        /// Searches the whole tree depth first and takes the first node with that text. A missing
        /// text throws from First.
        /// </summary>
        internal static TreeNodeAdv Node(RelationsView view, string text) =>
            Control<TreeViewAdv>(view, "treeView").Nodes.Cast<TreeNode>().SelectMany(All).Cast<TreeNodeAdv>().First(n => n.Text == text);

        /// <summary>
        /// Null clears the selection, as the tests use before adding a top-level group.
        /// </summary>
        internal static void Select(RelationsView view, string text) =>
            Control<TreeViewAdv>(view, "treeView").SelectedNode = text == null ? null : Node(view, text);

        /// <summary>
        /// The node followed by all its descendants, in pre-order.
        /// </summary>
        private static IEnumerable<TreeNode> All(TreeNode node) => new[] { node }.Concat(node.Nodes.Cast<TreeNode>().SelectMany(All));

        /// <summary>
        /// Groups are written as Name[children], e.g. "Terminals[Rel A, Inner[Rel B]], Rel C". Any
        /// item that is not a group must be an XmlRelation, or the cast throws.
        /// </summary>
        private static string Names(IEnumerable<XmlBaseItem> items) =>
            string.Join(", ", items.Select(i => i is XmlGroup g ? g.Name + "[" + Names(g.Items) + "]" : ((XmlRelation)i).RelationName));

        [Fact]
        public void Start_reads_the_add_on_configuration_and_opens_the_relations_dialog()
        {
            // Services are reset, so the entry point does its own full start.
            _data.ResetServices();
            string shown = null;

            RunEditor(new Gui().On<RelationsView>(view => { shown = Names(view.Data.Items); view.Close(); }));

            Assert.Equal("Terminals[Rel A, Inner[Rel B]], Rel C", shown);
            Assert.True(File.Exists(_data.UserCopy));
            Assert.Contains(StringDefinitions.LogApplicationStarted.Value, File.ReadAllText(CheckConfigurationFolder.GetPathToLogFile(_data.DataFolder)));
            // The translations file gets written with ids, and the new-group label's id is one of
            // them.
            Assert.Contains(StringDefinitions.GuiNewGroupButtonLabel.Id, File.ReadAllText(_data.TranslationsPath));
        }

        [Fact]
        public void A_config_breaking_its_schema_stops_the_start_with_the_paths_and_logs_why()
        {
            // The schema error stops the start before the dialog, so the Gui needs no steps. One
            // error names the user copy, and the validation reason goes to the log.
            File.WriteAllText(_data.SharedLocalConfig, TestData.LocalXml(_data.GlobalFolder, TestData.MPrintPro).Replace("PrintExportFile", "FaxExportFile"));

            RunEditor(new Gui());

            Assert.Equal("error: Cyvirex: " + StringDefinitions.ConfigurationInitilizationErrorMessage.Format(_data.UserCopy, "the.log"), _notifier.Shown.Single());
            Assert.Contains(_notifier.Logged, l => l.StartsWith("validation: ") && l.Contains("LastUsedExportMode"));
        }

        [Fact]
        public void The_dialog_shows_the_nested_tree_and_restores_size_place_and_multiple_export()
        {
            // The shared local config is edited so the dialog opens at 30,40 with 720 by 480 and
            // multiple export on.
            File.WriteAllText(_data.SharedLocalConfig, TestData.LocalXml(_data.GlobalFolder, TestData.MPrintPro)
                .Replace("<LastUsedExportMode>", "<MultipleExport>true</MultipleExport><LastUsedExportMode>")
                .Replace("<HeightOfDialog>0", "<HeightOfDialog>480").Replace("<WidthOfDialog>0", "<WidthOfDialog>720")
                .Replace("<X>0", "<X>30").Replace("<Y>0", "<Y>40"));

            RunEditor(new Gui().On<RelationsView>(view =>
            {
                var tree = Control<TreeViewAdv>(view, "treeView");
                // Groups become GroupNode and relations RelationNode, nested as in the file; Rel A
                // comes up checked.
                Assert.IsType<GroupNode>(tree.Nodes[0]);
                Assert.Equal(new[] { "Rel A", "Inner" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.IsType<RelationNode>(tree.Nodes[0].Nodes[1].Nodes[0]);
                Assert.True(tree.Nodes[0].Nodes[0].Checked);
                Assert.Equal("Rel C", tree.Nodes[1].Text);
                Assert.Equal(new Size(720, 480), view.Size);
                Assert.Equal(new Point(30, 40), view.Location);
                Assert.True(Control<CheckBox>(view, "chkMultipleExport").Checked);
                Assert.Equal("en_US", Control<ComboBox>(view, "cmbLanguage").SelectedItem);
                Assert.Equal(StringDefinitions.GuiMainWindowTitle.Format("1.0.0"), view.Text);
                view.Close();
            }));
        }

        [Fact]
        public void Relations_are_added_renamed_pointed_at_files_and_deleted()
        {
            var scheme = Path.Combine(_data.Root, "LB.Test.xml");
            var script = Path.Combine(_data.Root, "test.mis");
            File.WriteAllText(scheme, "<Settings />");
            File.WriteAllText(script, "script");
            // The Yes answers the question before Rel C is deleted.
            _notifier.Answers.Enqueue(DialogResult.Yes);
            ListOfRelations data = null;

            RunEditor(new Gui().On<RelationsView>(view =>
            {
                // Selecting a relation fills the detail fields, here Rel C's scheme "c.xml".
                Select(view, "Rel C");
                Assert.Equal("c.xml", Control<TextBox>(view, "txtEplanScheme").Text);
                Select(view, "Terminals");
                // With the Terminals group selected, the new relation goes into that group after
                // its existing items.
                Click(view, "btnNew");
                Control<TextBox>(view, "txtRelationName").Text = "Renamed";
                // The name is taken over only on validation, so ValidateChildren commits
                // "Renamed".
                view.ValidateChildren();
                // The two file prompts take the two ChooseFile paths in order, scheme first, then
                // script.
                Click(view, "btnOpenScheme");
                Click(view, "btnOpenScript");
                Control<ComboBox>(view, "cmbLanguage").SelectedItem = "de_DE";
                // With nothing selected, the new group goes to the top level, named from the
                // template with the suffix 1.
                Select(view, null);
                Click(view, "btnNewGroup");
                // Delete takes only the checked items: Rel C goes, Rel A stays after being
                // unchecked.
                Node(view, "Rel A").Checked = false;
                Node(view, "Rel C").Checked = true;
                Click(view, "btnDelete");
                data = view.Data;
                view.Close();
            }).ChooseFile(scheme).ChooseFile(script));

            Assert.Equal("Terminals[Rel A, Inner[Rel B], Renamed], " + StringDefinitions.ModelNewGroupTemplateName + "1[]", Names(data.Items));
            var renamed = data.GetAllXmlRelations().Last();
            Assert.Equal(new[] { scheme, script, "de_DE" }, new[] { renamed.EplanScheme, renamed.ImportScript, renamed.Language });
            Assert.Contains(_notifier.Shown, s => s.StartsWith("question: ") && s.Contains(StringDefinitions.GuiConfigurationDeletedQuestionMessage.Format("Rel C")));
            Assert.Contains("info: " + StringDefinitions.GuiConfigurationDeletedMessageTitle + ": " + StringDefinitions.GuiConfigurationDeletedMessage, _notifier.Shown);
        }

        [Fact]
        public void Save_writes_the_global_config_and_the_dialog_bounds_and_a_restart_shows_them()
        {
            RunEditor(new Gui().On<RelationsView>(view =>
            {
                // A new relation is named from the template with the suffix 1; saving writes it to
                // the global config, and the new size to the user copy.
                Click(view, "btnNew");
                view.Size = new Size(700, 450);
                Click(view, "btnSave");
                view.Close();
            }));

            var newName = StringDefinitions.ModelNewRelationTemplateName + "1";
            Assert.Contains("info: " + StringDefinitions.GuiConfigurationSavedMessageTitle + ": " + StringDefinitions.GuiConfigurationSavedMessage, _notifier.Shown);
            Assert.Contains("<RelationName>" + newName + "</RelationName>", File.ReadAllText(_data.GlobalConfigPath));
            Assert.Contains("<WidthOfDialog>700</WidthOfDialog>", File.ReadAllText(_data.UserCopy));

            string shown = null;
            var size = Size.Empty;
            // A second start reads both files: the new relation is at the top level after Rel C,
            // and the size is 700 by 450.
            RunEditor(new Gui().On<RelationsView>(view => { shown = Names(view.Data.Items); size = view.Size; view.Close(); }));
            Assert.Equal("Terminals[Rel A, Inner[Rel B]], Rel C, " + newName, shown);
            Assert.Equal(new Size(700, 450), size);
        }

        [Fact]
        public void A_failed_save_shows_the_error_with_the_log_path()
        {
            RunEditor(new Gui().On<RelationsView>(view =>
            {
                // A folder in place of the global config makes the save fail. The file is put back
                // before Close, so closing reads a valid config again.
                File.Delete(_data.GlobalConfigPath);
                Directory.CreateDirectory(_data.GlobalConfigPath);
                Click(view, "btnSave");
                Directory.Delete(_data.GlobalConfigPath);
                File.WriteAllText(_data.GlobalConfigPath, TestData.GlobalXml);
                view.Close();
            }));

            Assert.Contains("error: " + StringDefinitions.GuiConfigurationCannotSaveMessageTitle + ": " + StringDefinitions.GuiConfigurationCannotSaveMessage.Format("the.log"), _notifier.Shown);
        }

        [Fact]
        public void Closing_stores_multiple_export_and_asks_to_save_a_tree_changed_since_the_last_save()
        {
            // The Yes answers the question on cancel about the unsaved tree.
            _notifier.Answers.Enqueue(DialogResult.Yes);

            RunEditor(new Gui().On<RelationsView>(view =>
            {
                // The second new relation follows a save, so the tree differs from the saved
                // state; Cancel asks (Shown[1], after the save info), and Yes writes relation 2.
                Control<CheckBox>(view, "chkMultipleExport").Checked = true;
                Click(view, "btnNew");
                Click(view, "btnSave");
                Click(view, "btnNew");
                Click(view, "btnCancel");
            }));

            Assert.Equal("question: " + StringDefinitions.GuiUserConfigurationChangedTitle + ": " + StringDefinitions.GuiUserConfigurationChangedQuestion, _notifier.Shown[1]);
            Assert.Contains("<RelationName>" + StringDefinitions.ModelNewRelationTemplateName + "2</RelationName>", File.ReadAllText(_data.GlobalConfigPath));
            Assert.Contains("<MultipleExport>true</MultipleExport>", File.ReadAllText(_data.UserCopy));
        }

        [Fact]
        public void Closing_after_someone_else_changed_the_global_config_asks_whether_to_overwrite_it()
        {
            var theirs = TestData.GlobalXml.Replace("Rel C", "Their relation");

            RunEditor(new Gui().On<RelationsView>(view =>
            {
                // The global config is changed on disk while the dialog is open. Closing asks
                // whether to overwrite; with no answer queued, their file remains, and the dialog
                // width is still stored in the user copy.
                File.WriteAllText(_data.GlobalConfigPath, theirs);
                view.Size = new Size(710, 460);
                view.Close();
            }));

            Assert.Equal("question: " + StringDefinitions.GuiConfigurationChangedQuestionTitle + ": " + StringDefinitions.GuiConfigurationChangedQuestion, _notifier.Shown.Single());
            Assert.Equal(theirs, File.ReadAllText(_data.GlobalConfigPath));
            Assert.Contains("<WidthOfDialog>710</WidthOfDialog>", File.ReadAllText(_data.UserCopy));
        }

        [Fact]
        public void Export_asks_the_options_remembers_them_and_ends_in_the_mock_warning()
        {
            RunEditor(new Gui().On<RelationsView>(view =>
            {
                Click(view, "btnExport");
                view.Close();
            }).On<ExportOptionsView>(options =>
            {
                // The chosen mode is stored in the user copy. The run then ends in the warning
                // that exporting needs the host, since the editor runs with its mock add-in.
                Control<RadioButton>(options, "rbtnOpen").Checked = true;
                Click(options, "btnOk");
            }));

            Assert.Equal("warning: " + StringDefinitions.StartFromEplanTitle + ": " + StringDefinitions.StartFromEplanMessage, _notifier.Shown.Single());
            Assert.Contains("<LastUsedExportMode>OpenExportFile</LastUsedExportMode>", File.ReadAllText(_data.UserCopy));
        }

        [Fact]
        public void Export_needs_M_Print_PRO_and_a_checked_relation()
        {
            RunEditor(new Gui().On<RelationsView>(view =>
            {
                var localConfig = ServiceProvider.GetService<IConfigManager>().LocalConfig;
                // A program path that does not exist gives the path error first. With the path
                // restored and the only checked relation unchecked, the second export warns that
                // no relation is selected.
                localConfig.PathToMPrintPro = Path.Combine(_data.Root, "none.exe");
                Click(view, "btnExport");
                localConfig.PathToMPrintPro = TestData.MPrintPro;
                Node(view, "Rel A").Checked = false;
                Click(view, "btnExport");
                view.Close();
            }));

            Assert.Equal(new[]
            {
                "error: " + StringDefinitions.ExportErrorWrongMPrintProPathTitle + ": " + StringDefinitions.ExportErrorWrongMPrintProPathMessage.Format(Path.Combine(_data.Root, "none.exe")),
                "warning: " + StringDefinitions.ExportSelectRelationsTitle + ": " + StringDefinitions.ExportSelectRelationsMessage
            }, _notifier.Shown.Take(2));
        }

        /// <summary>
        /// Builds the dialog from a loaded config without the entry point and shows it before the
        /// tests drive its controls.
        /// </summary>
        private static RelationsView ShownView(GlobalConfig loaded)
        {
            var view = new RelationsView();
            view.LoadXmlData(loaded.ListOfRelations);
            view.Show();
            return view;
        }

        [Fact]
        public void Data_gives_back_every_item_in_its_nesting_while_the_filter_hides_some()
        {
            var loaded = (GlobalConfig)new System.Xml.Serialization.XmlSerializer(typeof(GlobalConfig)).Deserialize(new StringReader(TestData.GlobalXml));
            using (var view = ShownView(loaded))
            {
                // The filter matches "rel b" against "Rel B" ignoring case. Only Terminals, its
                // Inner group and Rel B stay visible.
                Control<TextBox>(view, "txtFilter").Text = "rel b";

                var tree = Control<TreeViewAdv>(view, "treeView");
                Assert.Equal("Terminals", tree.Nodes.Cast<TreeNode>().Single().Text);
                Assert.Equal("Rel B", tree.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Single().Text);
                // Data still returns the full tree with every relation's language, not only the
                // nodes the filter left visible.
                Assert.True(view.Data.Equals(loaded.ListOfRelations));
                Assert.Equal(loaded.ListOfRelations.GetAllXmlRelations().Select(r => r.Language), view.Data.GetAllXmlRelations().Select(r => r.Language));

                Click(view, "btnClearFilter");
                // Clearing the filter brings back both top-level nodes.
                Assert.Equal(2, tree.Nodes.Count);
            }
        }

        [Fact]
        public void A_relation_name_another_relation_has_is_refused_and_delete_needs_a_checked_item()
        {
            var loaded = (GlobalConfig)new System.Xml.Serialization.XmlSerializer(typeof(GlobalConfig)).Deserialize(new StringReader(TestData.GlobalXml));
            using (var view = ShownView(loaded))
            {
                Select(view, "Rel B");
                // Renaming Rel B to an existing relation's name is refused on validation, and the
                // box goes back to "Rel B" with a warning.
                Control<TextBox>(view, "txtRelationName").Text = "Rel A";
                view.ValidateChildren();
                // Select all on, then off, leaves every node unchecked, Rel A included, so delete
                // finds nothing and warns.
                Control<CheckBox>(view, "chkSelectAll").Checked = true;
                Control<CheckBox>(view, "chkSelectAll").Checked = false;
                Click(view, "btnDelete");

                Assert.Equal(new[] { "Rel A", "Rel B", "Rel C" }, view.Data.GetAllXmlRelations().Select(r => r.RelationName));
                Assert.Equal("Rel B", Control<TextBox>(view, "txtRelationName").Text);
                Assert.Equal(new[]
                {
                    "warning: " + StringDefinitions.GuiRelationNameValidationWarningTitle + ": " + StringDefinitions.GuiRelationNameValidationWarning,
                    "warning: " + StringDefinitions.GuiConfigurationDeletedMessageTitle + ": " + StringDefinitions.GuiConfigurationDeletedSelectRelationMessage
                }, _notifier.Shown);
            }
        }

        public void Dispose() => _data.Dispose();
    }
}
