using Syncfusion.Windows.Forms.Tools.MultiColumnTreeView;


namespace Cyvirex.Gui.TreeNodes
{
  /// <summary>
  /// Augmented TreeNode for Treeview. 
  /// This type can be used as a export relation.
  /// </summary>
  public class RelationNode : TreeNodeAdv
  {
    /// <summary>
    /// Eplan scheme used during export
    /// </summary>
    public string EplanScheme { get; set; }

    /// <summary>
    /// Script used during import into CYVIREX
    /// </summary>
    public string ImportScript { get; set; }

    /// <summary>
    /// Language of the Export
    /// </summary>
    public string Language { get; set; }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <remarks>Alternatice to using this Constructor, 
    /// Public get/set properties are provided</remarks>
    /// <param name="relationName">Name of the Relation</param>
    /// <param name="isSelected">Flag indicating, if relation  is selected</param>
    /// <param name="eplanScheme">Eplan Scheme used during export</param>
    /// <param name="importScript">Script used during Import</param>
    /// <param name="language">Language of the Export</param>
    public RelationNode(string relationName, bool isSelected, string eplanScheme, string importScript, string language)
    {
      // The relation name becomes the visible node text, so renaming a relation means changing
      // Text, not a separate property.
      Text = relationName;
      ShowCheckBox = true;
      // Checked is set after ShowCheckBox so the initial selection shows in the checkbox from the
      // start.
      Checked = isSelected;
      // The remaining values are stored as given; nulls are kept and nothing here checks them.
      ImportScript = importScript;
      EplanScheme = eplanScheme;
      Language = language;
    }
  }
}
