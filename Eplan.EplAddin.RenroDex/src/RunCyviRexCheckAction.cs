/*
 * EPLAN action that runs ActionLauncher.VerifyProject and returns its result as the action result.
 */
using Eplan.EplApi.ApplicationFramework;
using Eplan.EplApi.DataModel;

namespace Eplan.EplAddin.RenroDex
{
    /// <summary>
    /// Triggers manual CyviRex quality check against the mpi schema
    /// </summary>
    public class RunCyviRexCheckAction : IEplAction, IEplActionEnable
    {
        public bool Execute(ActionCallingContext ctx)
        {
            var actionLauncher = new Eplan.EplAddin.RenroDex.ActionLauncher();
            return actionLauncher.VerifyProject();
        }

        public bool OnRegister(ref string Name, ref int Ordinal)
        {
            Name = AddInModule.RunChecksActionName;
            Ordinal = 20;
            return true;
        }

        public void GetActionProperties(ref ActionProperties actionProperties)
        {
        }

        public bool Enabled(string strActionName, ActionCallingContext actionContext)
        {
            // Names that do not start with AddInModule.ActionName are reported as enabled;
            // otherwise the action needs at least one open project.
            if (string.IsNullOrEmpty(strActionName) || !strActionName.StartsWith(AddInModule.ActionName, System.StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            using (var projectManager = new ProjectManager())
            {
                return projectManager.OpenProjects.Length > 0;
            }
        }
    }
}
