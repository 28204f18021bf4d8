/*
 * EPLAN action that opens the Cyvirex GUI and is enabled only when there is a project to work on.
 */
using Eplan.EplApi.ApplicationFramework;
using Eplan.EplApi.DataModel;
using Eplan.EplApi.HEServices;

namespace Eplan.EplAddin.RenroDex
{
    /// <summary>
    /// Launches main MppInterface dialog
    /// </summary>
    public class MppInterfaceAction : IEplAction, IEplActionEnable
    {
        public bool Execute(ActionCallingContext ctx)
        {
            var actionLauncher = new Eplan.EplAddin.RenroDex.ActionLauncher();
            actionLauncher.LaunchCyvirexGui();
            return true;
        }

        /// <summary>
        /// Registers under AddInModule.ActionName with ordinal 20.
        /// </summary>
        public bool OnRegister(ref string Name, ref int Ordinal)
        {
            Name = AddInModule.ActionName;
            Ordinal = 20;
            return true;
        }

        public void GetActionProperties(ref ActionProperties actionProperties)
        {
        }

        public bool Enabled(string strActionName, ActionCallingContext actionContext)
        {
            // Names that do not start with the action name are reported as enabled; only this
            // add-in's own action is gated.
            if (string.IsNullOrEmpty(strActionName) || !strActionName.StartsWith(AddInModule.ActionName, System.StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            using (var projectManager = new ProjectManager() {LockProjectByDefault = false})
            {
                // The action is disabled with no open project and enabled with exactly one. With
                // several open projects, at least one must be selected.
                if (projectManager.OpenProjects.Length == 0)
                {
                    return false;
                }
                if (projectManager.OpenProjects.Length == 1) {
                    return true;
                }
                var selection = new SelectionSet();
                return selection.SelectedProjects.Length > 0;
            }
        }
    }
}
