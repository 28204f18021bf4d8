// Stand-in for the Syncfusion tree control and its node type (not served by any registry here):
// a Windows Forms TreeView with check boxes, and a TreeNode with the members the relations dialog uses.
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.MultiColumnTreeView
{
    /// <summary>
    /// A tree node with a check box flag and a font of its own once set.
    /// </summary>
    public class TreeNodeAdv : TreeNode
    {
        /// <summary>
        /// Kept for the callers; the tree shows a check box on every node.
        /// </summary>
        public bool ShowCheckBox { get; set; }

        /// <summary>
        /// Reads as the tree's font (or the default font outside a tree) until set.
        /// </summary>
        public Font Font
        {
            get { return NodeFont ?? TreeView?.Font ?? Control.DefaultFont; }
            set { NodeFont = value; }
        }
    }

    /// <summary>
    /// The tree control: a TreeView with check boxes.
    /// </summary>
    public class TreeViewAdv : TreeView
    {
        public TreeViewAdv()
        {
            CheckBoxes = true;
            HideSelection = false;
        }
    }
}
