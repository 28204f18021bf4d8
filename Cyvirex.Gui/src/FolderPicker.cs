using System;
using System.IO;
using System.Windows.Forms;

namespace Cyvirex.Gui
{
  /// <summary>
  /// Lets the user pick a folder, starting at InputPath; the chosen folder is in ResultPath.
  /// </summary>
  public class FolderPicker
  {
    public string InputPath { get; set; }

    public string ResultPath { get; private set; }

    /// <summary>
    /// Shows the folder dialog over the given window; false when the user cancels, or when the
    /// dialog fails and throwOnError is false.
    /// </summary>
    public bool ShowDialog(IntPtr owner, bool throwOnError)
    {
      try
      {
        using (var dialog = new FolderBrowserDialog())
        {
          dialog.Description = Application.Localization.StringDefinitions.GuiFolderBrowserExportFileDescription;
          dialog.SelectedPath = string.IsNullOrEmpty(InputPath) ? string.Empty : Path.GetFullPath(InputPath);
          if (dialog.ShowDialog(Control.FromHandle(owner)) != DialogResult.OK)
          {
            return false;
          }
          ResultPath = dialog.SelectedPath;
          return true;
        }
      }
      catch (Exception) when (!throwOnError)
      {
        return false;
      }
    }
  }
}
