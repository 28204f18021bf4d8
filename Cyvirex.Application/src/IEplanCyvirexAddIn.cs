/*
 * Declares what the application needs from its host: exporting a relation to a labeling file,
 * verifying the project, languages, the project name, path-variable conversion and progress
 * reporting.
 */
namespace Cyvirex.Application
{
    public interface IEplanCyvirexAddIn : Cyvirex.Application.Framework.IService
    {
        string Export(Model.IRelationItem relationitem);

        bool VerifyProject();

        string GetEplanUserGuiLanguage();

        string[] GetDisplayedLanguages();

        string GetEplanProjectName();

        string ChangePathToVariable(string path);

        string ChangeVariableToPath(string path);

        void Progress(bool show = false, double beginPart = 100, string actionText = "Performing Project Check", int setNeededSteps = 0, int step = 0, bool endPart = false, bool dispose = false);
    }
}
