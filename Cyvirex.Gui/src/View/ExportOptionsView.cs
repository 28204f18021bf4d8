using System;
using System.Windows.Forms;
using Cyvirex.Configuration;
using Cyvirex.Application.Localization;

namespace Cyvirex.Gui.View
{
  /// <summary>
  /// View for export data options window
  /// </summary>
  public partial class ExportOptionsView : Form, IExportOptionsView
  {
    /// <summary>
    /// Implementation of Changed Event from interface IExportOptionsView
    /// </summary>
    public event EventHandler Changed;

    private bool guiEnabled = true;

    /// <summary>
    /// Constructor
    /// </summary>
    public ExportOptionsView(bool withGui)
    {
      InitializeComponent();
      LocalizeControls();
      // Set after InitializeComponent, so until this line the default of true applies; false makes
      // ShowOptions return OK without showing the dialog.
      guiEnabled = withGui;
    }

    /// <summary>
    /// Localize control text
    /// </summary>
    private void LocalizeControls()
    {
      Text = StringDefinitions.GuiExportOptionsTitle;
      lblExportOptionsMessage.Text = StringDefinitions.GuiExportOptionsMessage;
      rbtnPrint.Text = StringDefinitions.GuiExportOptionsPrintExportFileOption;
      rbtnOpen.Text = StringDefinitions.GuiExportOptionsOpenExportFileOption;
      rbtnSave.Text = StringDefinitions.GuiExportOptionsSaveExportFileOption;
      btnCancel.Text = StringDefinitions.GuiExportOptionsCancelButton;
      checkBoxQualityChecks.Text = StringDefinitions.GuiExportOptionsQualityChecksCheckbox;
    }

    /// <summary>
    /// Show selection list with export options to user
    /// </summary>
    public DialogResult ShowOptions(ExportOptions exportOption, bool qualityChecks)
    {
      // A value outside the three cases leaves the radio buttons as they were, and
      // GetSelectedExportOption may then throw.
      switch (exportOption)
      {
        case ExportOptions.PrintExportFile:
          rbtnPrint.Checked = true;
          break;
        case ExportOptions.OpenExportFile:
          rbtnOpen.Checked = true;
          break;
        case ExportOptions.SaveExportFile:
          rbtnSave.Checked = true;
          break;
      }

      // Setting Checked raises checkBoxQualityChecks_CheckedChanged when the value differs, which
      // fires Changed with SettingOptions before the dialog shows.
      checkBoxQualityChecks.Checked = qualityChecks;

      CenterToScreen();
      // Without a GUI the preset values are taken as the user's choice and OK is returned.
      if (guiEnabled == true)
        return ShowDialog();
      else
        return DialogResult.OK;
    }

    /// <summary>
    /// Returns choosen export option
    /// </summary>
    /// <returns>Choosen export option</returns>
    public ExportOptions GetSelectedExportOption()
    {
      if (rbtnPrint.Checked)
        return ExportOptions.PrintExportFile;

      if (rbtnOpen.Checked)
        return ExportOptions.OpenExportFile;

      if (rbtnSave.Checked)
        return ExportOptions.SaveExportFile;

      // Reached when no radio button is checked, for example if ShowOptions got an unknown option;
      // the quality checkbox handler calls this and would throw as well.
      throw new Exception("Not a single export option is selected!");
    }

    public bool GetQualityCkecksCheckboxState()
    {

      return checkBoxQualityChecks.Checked;
    }
    /// <summary>
    /// Action of cancel button
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      Close();
    }

    /// <summary>
    /// Action of ok button
    /// </summary>
    private void btnOk_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.OK;
      Close();
    }

    /// <summary>
    /// Action of print button
    /// </summary>
    private void rbtnPrint_CheckedChanged(object sender, EventArgs e)
    {
      // Checked is tested because CheckedChanged also fires on the button being cleared; without
      // it a switch would raise Changed twice.
      if (rbtnPrint.Checked)
        FireChanged(ExportOptions.PrintExportFile);
    }

    /// <summary>
    /// Action of open button
    /// </summary>
    private void rbtnOpen_CheckedChanged(object sender, EventArgs e)
    {
      if (rbtnOpen.Checked)
        FireChanged(ExportOptions.OpenExportFile);
    }

    /// <summary>
    /// Action of save button
    /// </summary>
    private void rbtnSave_CheckedChanged(object sender, EventArgs e)
    {
      if (rbtnSave.Checked)
        FireChanged(ExportOptions.SaveExportFile);
    }

    /// <summary>
    /// Fire an change with new type of export
    /// </summary>
    /// <param name="exportOptions">New type of export</param>
    private void FireChanged(ExportOptions exportOptions)
    {
      ExportOptionsEventArgs args = new ExportOptionsEventArgs(exportOptions);
      if (Changed != null)
      {
        // Event args carry only the export option; the quality check state is not included in this
        // variant.
        Changed(this, args);
      }
    }

    /// <summary>
    /// Fire an change with new From options
    /// </summary>
    /// <param name="settingsOptions">Existing settings options</param>
    private void FireChanged(SettingOptions settingsOptions)
    {
      ExportOptionsEventArgs args = new ExportOptionsEventArgs(settingsOptions);
      if (Changed != null)
      {
        Changed(this, args);
      }
    }

    /// <summary>
    /// Action of Quality Checks checkbox
    /// </summary>
    private void checkBoxQualityChecks_CheckedChanged(object sender, EventArgs e)
    {
      // Bundles both current choices so listeners get the full state on a checkbox change.
      SettingOptions so = new SettingOptions();
      so.ExportOptions = GetSelectedExportOption();
      so.QualityChecks = GetQualityCkecksCheckboxState();
      FireChanged(so);
    }
  }
}
