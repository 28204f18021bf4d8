/*
 * Shows the groups and relations of a ListOfRelations as a checkable tree, lets the user edit the
 * selected item in the side fields, and raises events for saving, exporting, picking files and
 * closing without doing that work itself. The model lives in _items and _children; the tree
 * control only ever holds the subset that passes the name filter, and ShowTree rebuilds it from
 * the model after every structural change. Selecting a node calls ShowFields to copy the node into
 * the fields, and the field handlers copy edits back into the selected node unless _showingFields
 * is set. Data reads the model back out, so filtered-out items are saved as well.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cyvirex.Application.Framework;
using Cyvirex.Application.Localization;
using Cyvirex.Common.Tools;
using Cyvirex.Configuration.XmlTreeStructure;
using Cyvirex.Gui.TreeNodes;
using Syncfusion.Windows.Forms.Tools.MultiColumnTreeView;

namespace Cyvirex.Gui.View
{
  /// <summary>
  /// Main dialog: the groups and relations of the global config as a checkable tree, the fields of
  /// the selected item, and the commands on them. The tree nodes hold the data; the tree shows the
  /// ones that pass the name filter.
  /// </summary>
  public partial class RelationsView : Form, IRelationsView
  {
    /// <summary>
    /// Each is raised with EventArgs.Empty by its button, or for DialogClosing by FormClosing; the
    /// view carries no data in them.
    /// </summary>
    public event EventHandler Saved;
    public event EventHandler Exported;
    public event EventHandler DialogClosing;
    public event EventHandler OpenScheme;
    public event EventHandler OpenScript;

    /// <summary>
    /// Top-level items and the items of each group, in file order, whether shown or filtered out.
    /// </summary>
    private readonly List<TreeNodeAdv> _items = new List<TreeNodeAdv>();
    /// <summary>
    /// Every GroupNode reachable from _items needs an entry here, because ToXml, AllNodes, AddShown
    /// and RemoveFrom index it directly and would throw KeyNotFoundException. FromXml and
    /// btnNewGroup_Click add entries; entries of deleted groups stay until the next LoadXmlData.
    /// </summary>
    private readonly Dictionary<GroupNode, List<TreeNodeAdv>> _children = new Dictionary<GroupNode, List<TreeNodeAdv>>();

    /// <summary>
    /// Set while the fields are filled from the selection, so that filling them edits nothing.
    /// </summary>
    private bool _showingFields;

    public RelationsView()
    {
      InitializeComponent();
      LocalizeControls();
      // Nothing is selected yet, so this blanks and disables the item fields.
      ShowFields();
    }

    /// <summary>
    /// Looked up again on each use rather than held in a field.
    /// </summary>
    private static INotifier Notifier => ServiceProvider.GetService<INotifier>();

    /// <summary>
    /// Localize control text
    /// </summary>
    private void LocalizeControls()
    {
      Text = StringDefinitions.GuiMainWindowTitle.Format(typeof(RelationsView).Assembly.GetName().Version.ToString(3));
      lblFilter.Text = StringDefinitions.GuiFilterName;
      btnClearFilter.Text = StringDefinitions.GuiFilterClearButtonLabel;
      chkSelectAll.Text = StringDefinitions.GuiSelectAllLabel;
      chkMultipleExport.Text = StringDefinitions.GuiMultipleExportLabel;
      lblGroupName.Text = StringDefinitions.GuiGroupName;
      lblRelationName.Text = StringDefinitions.GuiRelationNameLabel;
      lblEplanScheme.Text = StringDefinitions.GuiEplanSchemeLabel;
      lblImportScript.Text = StringDefinitions.GuiImportScriptLabel;
      lblLanguage.Text = StringDefinitions.GuiDisplayedLanguages;
      btnNew.Text = StringDefinitions.GuiNewButtonLabel;
      btnNewGroup.Text = StringDefinitions.GuiNewGroupButtonLabel;
      btnDelete.Text = StringDefinitions.GuiDeleteButtonLabel;
      btnSave.Text = StringDefinitions.GuiSaveButtonLabel;
      btnExport.Text = StringDefinitions.GuiExportButtonLabel;
      btnCancel.Text = StringDefinitions.GuiCancelButtonLabel;
    }

    #region IRelationsView

    /// <summary>
    /// A new ListOfRelations built from all items, filtered out or not, in their order and nesting.
    /// </summary>
    public ListOfRelations Data
    {
      get
      {
        // Built fresh on every read from _items, not from the tree, so items hidden by the filter
        // are included.
        var data = new ListOfRelations();
        data.Items.AddRange(ToXml(_items));
        return data;
      }
    }

    public Size SizeOfDialog => Size;

    public Point LocationOfDialog => Location;

    public IntPtr GetWindowHandle()
    {
      return Handle;
    }

    public void LoadXmlData(ListOfRelations listOfRelations)
    {
      // Both collections are cleared first so no groups from an earlier load remain; a null list
      // gives an empty tree.
      _items.Clear();
      _children.Clear();
      if (listOfRelations != null)
      {
        _items.AddRange(FromXml(listOfRelations.Items));
      }
      ShowTree();
    }

    public void SetPathToScheme(string text)
    {
      // With no relation selected the path is dropped; otherwise the TextChanged handler stores it
      // in the relation, since _showingFields is false here.
      if (SelectedRelation != null)
        txtEplanScheme.Text = text;
    }

    public void SetPathToScript(string text)
    {
      if (SelectedRelation != null)
        txtImportScript.Text = text;
    }

    public void ClearTextBoxes()
    {
      // ShowFields then blanks and disables every field.
      treeView.SelectedNode = null;
      ShowFields();
    }

    /// <summary>
    /// A zero size or place means none was saved, and the default stays.
    /// </summary>
    public void InitializePositionAndResizeDialog(Size size, Point location)
    {
      if (size.Width > 0 && size.Height > 0)
      {
        Size = size;
      }
      // A window saved exactly at the top-left corner equals Point.Empty and is treated as unsaved
      // too. Manual is needed because CenterScreen from the designer would otherwise override
      // Location.
      if (location != Point.Empty)
      {
        StartPosition = FormStartPosition.Manual;
        Location = location;
      }
    }

    /// <summary>
    /// Offers the displayed languages; the GUI language is chosen for new relations.
    /// </summary>
    public void LoadLanguages(string[] languages, string guiLanguage)
    {
      cmbLanguage.Items.Clear();
      // A null array gives an empty list; SelectLanguage still adds guiLanguage, and btnNew_Click
      // gives new relations whatever item is selected here.
      cmbLanguage.Items.AddRange(languages ?? new string[0]);
      SelectLanguage(guiLanguage);
    }

    public void InitializeMultipleExportCheckBox(bool state)
    {
      chkMultipleExport.Checked = state;
    }

    public bool GetMultipleExport()
    {
      return chkMultipleExport.Checked;
    }

    public void SavedMessage()
    {
      Notifier.ShowInfo(StringDefinitions.GuiConfigurationSavedMessage, StringDefinitions.GuiConfigurationSavedMessageTitle);
    }

    public void DeletedMessage()
    {
      Notifier.ShowInfo(StringDefinitions.GuiConfigurationDeletedMessage, StringDefinitions.GuiConfigurationDeletedMessageTitle);
    }

    public DialogResult DeletedQuestionMessage(string relationsList)
    {
      return Notifier.ShowYesNo(StringDefinitions.GuiConfigurationDeletedQuestionMessage.Format(relationsList),
        StringDefinitions.GuiConfigurationDeletedMessageTitle, DialogResult.No);
    }

    public DialogResult GuiConfigurationReloadQuestion()
    {
      return Notifier.ShowYesNo(StringDefinitions.GuiConfigurationReloadQuestion,
        StringDefinitions.GuiConfigurationReloadQuestionTitle, DialogResult.Yes);
    }

    public DialogResult GuiUserConfigurationChangedQuestion()
    {
      return Notifier.ShowYesNo(StringDefinitions.GuiUserConfigurationChangedQuestion,
        StringDefinitions.GuiUserConfigurationChangedTitle, DialogResult.Yes);
    }

    public DialogResult GuiConfigurationChangedQuestion()
    {
      return Notifier.ShowYesNo(StringDefinitions.GuiConfigurationChangedQuestion,
        StringDefinitions.GuiConfigurationChangedQuestionTitle, DialogResult.No);
    }

    #endregion

    #region Tree

    private List<TreeNodeAdv> FromXml(IEnumerable<XmlBaseItem> items)
    {
      var nodes = new List<TreeNodeAdv>();
      foreach (var item in items)
      {
        var group = item as XmlGroup;
        if (group != null)
        {
          var node = new GroupNode(group.Name);
          _children[node] = FromXml(group.Items);
          nodes.Add(node);
        }
        else
        {
          // Anything that is not an XmlGroup is cast to XmlRelation, so any other XmlBaseItem type
          // throws InvalidCastException. Group children go only into _children here; AddShown puts
          // them into the group's Nodes.
          var relation = (XmlRelation)item;
          nodes.Add(new RelationNode(relation.RelationName, relation.IsChecked, relation.EplanScheme, relation.ImportScript, relation.Language));
        }
      }
      return nodes;
    }

    private List<XmlBaseItem> ToXml(IEnumerable<TreeNodeAdv> nodes)
    {
      var items = new List<XmlBaseItem>();
      foreach (var node in nodes)
      {
        var group = node as GroupNode;
        if (group != null)
        {
          var xmlGroup = new XmlGroup(group.Text);
          xmlGroup.Items.AddRange(ToXml(_children[group]));
          items.Add(xmlGroup);
        }
        else
        {
          var relation = (RelationNode)node;
          // The node's check state is what is stored as IsChecked.
          items.Add(new XmlRelation(relation.Text, relation.Checked, relation.EplanScheme, relation.ImportScript, relation.Language));
        }
      }
      return items;
    }

    /// <summary>
    /// Every item below the given ones, groups before their contents.
    /// </summary>
    private IEnumerable<TreeNodeAdv> AllNodes(IEnumerable<TreeNodeAdv> nodes)
    {
      // Depth-first and lazy: for [G1 {R1, R2}, R3] it yields G1, R1, R2, R3. Callers that change
      // the lists take a ToList snapshot first.
      foreach (var node in nodes)
      {
        yield return node;
        var group = node as GroupNode;
        if (group != null)
        {
          foreach (var child in AllNodes(_children[group]))
            yield return child;
        }
      }
    }

    private RelationNode SelectedRelation => treeView.SelectedNode as RelationNode;

    /// <summary>
    /// Shows the relations whose name contains the filter, and the groups holding them or named
    /// by it.
    /// </summary>
    private void ShowTree()
    {
      var selected = treeView.SelectedNode;
      treeView.BeginUpdate();
      treeView.Nodes.Clear();
      foreach (var group in _children.Keys)
      {
        // Detaches the children shown last time, so AddShown can add them again without a node
        // sitting in two collections.
        group.Nodes.Clear();
      }
      AddShown(treeView.Nodes, _items);
      treeView.ExpandAll();
      treeView.EndUpdate();
      // The old selection is kept only if it is still in the tree after filtering; otherwise
      // nothing is selected.
      treeView.SelectedNode = selected != null && selected.TreeView == treeView ? selected : null;
      ShowFields();
    }

    private bool AddShown(TreeNodeCollection target, IEnumerable<TreeNodeAdv> nodes)
    {
      var any = false;
      foreach (var node in nodes)
      {
        var group = node as GroupNode;
        // The non-short-circuit | makes the children get added even when the group name already
        // matches. With filter "pump", group "Line A" holding "Pump 1" and "Valve" shows only
        // "Pump 1"; group "Pumps" holding only "Valve" is shown empty.
        var shown = group != null ? AddShown(group.Nodes, _children[group]) | PassesFilter(group) : PassesFilter(node);
        if (shown)
        {
          target.Add(node);
          any = true;
        }
      }
      return any;
    }

    private bool PassesFilter(TreeNode node)
    {
      // An empty filter matches everything, since IndexOf of an empty string returns 0.
      return node.Text.IndexOf(txtFilter.Text, StringComparison.OrdinalIgnoreCase) >= 0;
    }

    /// <summary>
    /// Puts a new item into the selected group, or at the top, and selects it.
    /// </summary>
    private void AddItem(TreeNodeAdv node)
    {
      // A selected relation, even one inside a group, is not a GroupNode, so the new item then
      // goes to the top level.
      var group = treeView.SelectedNode as GroupNode;
      (group != null ? _children[group] : _items).Add(node);
      // Clearing the filter guarantees the new node is in the tree so it can be selected; if the
      // filter was not empty its TextChanged already rebuilt the tree once.
      txtFilter.Text = string.Empty;
      ShowTree();
      treeView.SelectedNode = node;
      ShowFields();
    }

    private static string FirstFreeName(string template, IEnumerable<TreeNodeAdv> taken)
    {
      var i = 1;
      // Names are compared case-sensitively and directly concatenated: template "Relation" with
      // "Relation1" and "Relation2" taken gives "Relation3".
      while (taken.Any(n => n.Text == template + i))
        i++;
      return template + i;
    }

    #endregion

    #region Fields

    private void ShowFields()
    {
      // The assignments below fire TextChanged and SelectedIndexChanged; the flag stops those
      // handlers writing the values back into the node.
      _showingFields = true;
      var group = treeView.SelectedNode as GroupNode;
      var relation = SelectedRelation;
      txtGroupName.Text = group != null ? group.Text : string.Empty;
      txtGroupName.Enabled = group != null;
      txtRelationName.Text = relation != null ? relation.Text : string.Empty;
      txtEplanScheme.Text = relation != null ? relation.EplanScheme : string.Empty;
      txtImportScript.Text = relation != null ? relation.ImportScript : string.Empty;
      foreach (var control in new Control[] { txtRelationName, txtEplanScheme, txtImportScript, btnOpenScheme, btnOpenScript, cmbLanguage })
      {
        control.Enabled = relation != null;
      }
      // With no relation selected the combobox keeps its previous item but is disabled.
      if (relation != null)
        SelectLanguage(relation.Language);
      _showingFields = false;
    }

    private void SelectLanguage(string language)
    {
      // An unknown language is added so a relation's stored value can still be selected; null or
      // empty leaves no item selected.
      if (!string.IsNullOrEmpty(language) && !cmbLanguage.Items.Contains(language))
        cmbLanguage.Items.Add(language);
      cmbLanguage.SelectedItem = language;
    }

    private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
    {
      ShowFields();
    }

    private void txtGroupName_TextChanged(object sender, EventArgs e)
    {
      var group = treeView.SelectedNode as GroupNode;
      // Group names change on every keystroke and are not checked for duplicates, unlike relation
      // names.
      if (!_showingFields && group != null)
        group.Text = txtGroupName.Text;
    }

    /// <summary>
    /// A name that another relation has is refused with a warning and the old name comes back.
    /// </summary>
    private void txtRelationName_Validating(object sender, CancelEventArgs e)
    {
      var relation = SelectedRelation;
      // Runs when focus leaves the box; the comparison is ordinal and case-sensitive, so "pump 1"
      // and "Pump 1" count as different names.
      if (relation == null || relation.Text == txtRelationName.Text)
        return;
      // Checks all relations, including ones hidden by the filter.
      if (AllNodes(_items).OfType<RelationNode>().Any(r => r != relation && r.Text == txtRelationName.Text))
      {
        Notifier.ShowWarning(StringDefinitions.GuiRelationNameValidationWarning, StringDefinitions.GuiRelationNameValidationWarningTitle);
        // The event is not cancelled, so focus moves on with the old name restored.
        txtRelationName.Text = relation.Text;
        return;
      }
      // The tree is not rebuilt, so the renamed relation stays shown until the next ShowTree even
      // if it no longer passes the filter.
      relation.Text = txtRelationName.Text;
    }

    private void txtEplanScheme_TextChanged(object sender, EventArgs e)
    {
      if (!_showingFields && SelectedRelation != null)
        SelectedRelation.EplanScheme = txtEplanScheme.Text;
    }

    private void txtImportScript_TextChanged(object sender, EventArgs e)
    {
      if (!_showingFields && SelectedRelation != null)
        SelectedRelation.ImportScript = txtImportScript.Text;
    }

    private void cmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!_showingFields && SelectedRelation != null)
        SelectedRelation.Language = cmbLanguage.SelectedItem as string;
    }

    #endregion

    #region Commands

    private void btnNew_Click(object sender, EventArgs e)
    {
      var name = FirstFreeName(StringDefinitions.ModelNewRelationTemplateName, AllNodes(_items).OfType<RelationNode>());
      // New relations start unchecked, with the template scheme and script paths.
      AddItem(new RelationNode(name, false, StringDefinitions.ModelEplanSchemeTemplateName,
        StringDefinitions.ModelImportScriptTemplateName, cmbLanguage.SelectedItem as string));
    }

    private void btnNewGroup_Click(object sender, EventArgs e)
    {
      var group = new GroupNode(FirstFreeName(StringDefinitions.ModelNewGroupTemplateName, AllNodes(_items).OfType<GroupNode>()));
      // Registered before AddItem, whose ShowTree indexes _children for this group.
      _children[group] = new List<TreeNodeAdv>();
      AddItem(group);
    }

    /// <summary>
    /// Deletes the checked relations and groups (a group with all it holds) once confirmed.
    /// </summary>
    private void btnDelete_Click(object sender, EventArgs e)
    {
      // Includes checked items hidden by the filter. The snapshot is needed because RemoveFrom
      // changes the lists AllNodes walks.
      var checkedNodes = AllNodes(_items).Where(n => n.Checked).ToList();
      if (!checkedNodes.Any())
      {
        Notifier.ShowWarning(StringDefinitions.GuiConfigurationDeletedSelectRelationMessage, StringDefinitions.GuiConfigurationDeletedMessageTitle);
        return;
      }
      // Names are listed one per line, and No is the default answer.
      if (DeletedQuestionMessage(string.Join("\n", checkedNodes.Select(n => n.Text))) != DialogResult.Yes)
        return;
      RemoveFrom(_items, checkedNodes);
      ShowTree();
      DeletedMessage();
    }

    private void RemoveFrom(List<TreeNodeAdv> nodes, List<TreeNodeAdv> deleted)
    {
      // Removed groups are not descended into, so a checked group goes with everything it holds,
      // while a checked relation inside an unchecked group is taken out of that group.
      nodes.RemoveAll(deleted.Contains);
      foreach (var group in nodes.OfType<GroupNode>())
        RemoveFrom(_children[group], deleted);
    }

    private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
    {
      // Applies to every item, including ones hidden by the filter.
      foreach (var node in AllNodes(_items))
        node.Checked = chkSelectAll.Checked;
    }

    private void txtFilter_TextChanged(object sender, EventArgs e)
    {
      ShowTree();
    }

    private void btnClearFilter_Click(object sender, EventArgs e)
    {
      // This fires txtFilter_TextChanged, which rebuilds the tree; if the filter is already empty
      // nothing happens.
      txtFilter.Text = string.Empty;
    }

    private void btnOpenScheme_Click(object sender, EventArgs e)
    {
      OpenScheme?.Invoke(this, EventArgs.Empty);
    }

    private void btnOpenScript_Click(object sender, EventArgs e)
    {
      OpenScript?.Invoke(this, EventArgs.Empty);
    }

    private void btnSave_Click(object sender, EventArgs e)
    {
      Saved?.Invoke(this, EventArgs.Empty);
    }

    private void btnExport_Click(object sender, EventArgs e)
    {
      Exported?.Invoke(this, EventArgs.Empty);
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      // Also reached by Esc, since this is the form's CancelButton; Close raises FormClosing.
      Close();
    }

    private void RelationsView_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Raised on every way of closing, including the title bar button, and never cancels the
      // close.
      DialogClosing?.Invoke(this, EventArgs.Empty);
    }

    #endregion
  }
}
