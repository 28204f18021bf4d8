/*
 * Declares a disposable export-options dialog: ShowOptions opens it with a starting export option
 * and quality-checks flag and returns a DialogResult, and the two getters return the selected
 * option and checkbox state.
 */
using Cyvirex.Configuration;
using Cyvirex.Configuration.XmlTreeStructure;
using System;
using System.Windows.Forms;

namespace Cyvirex.Gui
{
    public interface IExportOptionsView:IDisposable
    {
        DialogResult ShowOptions(ExportOptions exportOption, bool qualityChecks);
        ExportOptions GetSelectedExportOption();
        bool GetQualityCkecksCheckboxState();
        event EventHandler Changed;
    }
}
