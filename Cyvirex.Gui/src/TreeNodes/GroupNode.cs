using Syncfusion.Windows.Forms.Tools.MultiColumnTreeView;
using System.Drawing;

namespace Cyvirex.Gui.TreeNodes
{
  /// <summary>
  /// Container with TreeNodeAdvs for Treeview. 
  /// This type can be used to group export relations
  /// </summary>
  public class GroupNode : TreeNodeAdv
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="name">Name of the Container</param>
    public GroupNode(string name)
    {
      Text = name;
      ShowCheckBox = true;
      // Builds a new bold Font from the node's current family and size, so group nodes stand out
      // from relation nodes.
      Font = new Font(Font.FontFamily, Font.Size, FontStyle.Bold);
    }
  }
}
