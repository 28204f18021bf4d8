/*
 * Immutable description of one ribbon command: its label, the EPLAN action it runs and an optional
 * icon file.
 */
namespace Eplan.EplAddin.RenroDex.Ribbon
{
    public class MenuItem
    {
        private readonly string _menuItemName;
        private readonly string _actionName;
        private readonly string _pathToIcon;

        public MenuItem(string menuName, string actionName, string pathToIcon)
        {
            _menuItemName = menuName;
            _actionName = actionName;
            _pathToIcon = pathToIcon;
        }

        public string MenuItemName { get => _menuItemName; }

        /// <summary>
        /// RibbonManager.RemoveRibbon matches this value against each command's ActionCommandLine
        /// to find the commands to delete.
        /// </summary>
        public string ActionName { get => _actionName; }

        public string PathToIcon { get => _pathToIcon; }
    }
}
