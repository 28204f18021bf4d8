using System;
using Cyvirex.Configuration;

namespace Cyvirex.Gui
{
  /// <summary>
  /// Class for Custom EventArg for ExportOptions
  /// </summary>
  public class ExportOptionsEventArgs : EventArgs
  {
    /// <summary>
    /// Get Export Options
    /// </summary>
    public ExportOptions ExportOptions { get; private set; }

    /// <summary>
    /// Get Setting Options
    /// </summary>
    public SettingOptions SettingOptions { get; private set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="ExportOptionsEventArgs"/> class
    /// </summary>
    /// <param name="exportOptions">External option</param>
    public ExportOptionsEventArgs(ExportOptions exportOptions)
    {
      // Only ExportOptions is set here; SettingOptions stays null, so handlers must check which
      // property is filled to tell a radio change from a checkbox change.
      ExportOptions = exportOptions;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ExportOptionsEventArgs"/> class
    /// </summary>
    /// <param name="settingOptions">Setting options</param>
    public ExportOptionsEventArgs(SettingOptions settingOptions)
    {
      // Only SettingOptions is set here; ExportOptions keeps its default value, so it does not
      // reflect the selection.
      SettingOptions = settingOptions;
    }
  }
}
