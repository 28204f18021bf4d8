/*
 * Declares a disposable relations dialog. It takes a ListOfRelations through LoadXmlData, restores
 * its size, location, language list and multiple-export checkbox through its initialisation
 * methods, and raises Saved, Exported, OpenScheme, OpenScript and DialogClosing events. Its
 * message and question methods return DialogResult values.
 */
using Cyvirex.Configuration.XmlTreeStructure;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.VisualStyles;

namespace Cyvirex.Gui
{
    public interface IRelationsView : IDisposable
    {
        event EventHandler Saved;
        event EventHandler Exported;
        event EventHandler DialogClosing;
        event EventHandler OpenScheme;
        event EventHandler OpenScript;
        /// <summary>
        /// Data has no setter, so new content enters the view only through LoadXmlData.
        /// </summary>
        ListOfRelations Data { get; }
        Size SizeOfDialog { get; }
        Point LocationOfDialog { get; }
        void SetPathToScheme(string text);
        void SetPathToScript(string text);
        void Show(); 
        DialogResult ShowDialog();
        IntPtr GetWindowHandle();
        void LoadXmlData(ListOfRelations listOfRelations);
        void ClearTextBoxes();
        void InitializePositionAndResizeDialog(Size size, Point location);
        void LoadLanguages(string[] languages, string guiLanguage);
        void InitializeMultipleExportCheckBox(bool state);
        void SavedMessage();
        void DeletedMessage();
        bool GetMultipleExport();
        DialogResult DeletedQuestionMessage(string relationsList);
        DialogResult GuiConfigurationReloadQuestion();
        DialogResult GuiUserConfigurationChangedQuestion();
        DialogResult GuiConfigurationChangedQuestion();
    }

}
