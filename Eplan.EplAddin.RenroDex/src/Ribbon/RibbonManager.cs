/*
 * Holds the tab title, group name and menu items set by Init, and uses them to add and remove
 * ribbon commands. CreateRibbon places the group in the other add-on's tab if that tab exists,
 * otherwise in this add-in's own tab. RemoveRibbon deletes matching commands and then removes the
 * group and tab if they are left empty. Init must run first, because CreateRibbon loops over
 * _menuData.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Eplan.EplApi.Gui;
using Cyvirex.Application.Framework;

namespace Eplan.EplAddin.RenroDex.Ribbon
{
    public static class RibbonManager
    {
        private static string _title = string.Empty;
        private static string _group = string.Empty;
        private static List<MenuItem> _menuData = null;

        private static readonly string RailDesignerAddonTitle = Var.RailDesignerAddonTitle;

        public static void Init(string title, string group, List<MenuItem> menuData)
        {
            _title = title;
            _group = group;
            _menuData = menuData;
        }

        public static void CreateRibbon()
        {
            var ribbonBar = new RibbonBar();
            // If the tab named by RailDesignerAddonTitle exists, the group is added there.
            var tmpTab = ribbonBar.GetTab(RailDesignerAddonTitle);
            if (tmpTab == null)
            {
                tmpTab = ribbonBar.GetTab(_title);
                if (tmpTab == null)
                {
                    tmpTab = ribbonBar.AddTab(_title);
                }
                else
                {
                    // If the own tab already exists, nothing is added, so a second call adds no
                    // duplicate group there.
                    return;
                }
            }
            
            var group = tmpTab.AddCommandGroup(_group);
            foreach (var menuItem in _menuData)
            {
                // The icon is used only if its file exists; otherwise the command is added without
                // an icon.
                if (!string.IsNullOrEmpty(menuItem.PathToIcon) && System.IO.File.Exists(menuItem.PathToIcon))
                {
                    var icon = ribbonBar.AddIcon(menuItem.PathToIcon);
                    group.AddCommand(menuItem.MenuItemName, menuItem.ActionName, icon);
                }
                else
                {
                    group.AddCommand(menuItem.MenuItemName, menuItem.ActionName);
                }
            }
        }

        public static void RemoveRibbon()
        {
            var ribbonBar = new RibbonBar();
            // The own tab is searched first, then the other add-on's tab.
            var tab = ribbonBar.Tabs.FirstOrDefault(tabs => tabs.Name.Equals(_title)) ??
                      ribbonBar.Tabs.FirstOrDefault(tabs => tabs.Name.Equals(RailDesignerAddonTitle));
            if (tab != null)
            {
                var commandGroups = tab.CommandGroups;
                if (commandGroups != null)
                {
                    foreach (var ribbonCommandGroup in commandGroups)
                    {
                        // Only groups whose name equals the configured group are changed.
                        if (!ribbonCommandGroup.Name.Equals(_group)) continue;
                        var commands = ribbonCommandGroup.GetCommands(false);
                        foreach (var command in commands)
                        {
                            foreach (var menuItem in _menuData)
                            {
                                if (command.Value.ActionCommandLine == menuItem.ActionName)
                                {
                                    command.Value.Remove();
                                }
                            }
                        }
                        // A group left without commands is removed, and a tab left without groups
                        // is removed as well.
                        if (ribbonCommandGroup.GetCommands(false).Count == 0)
                        {
                            ribbonCommandGroup.Remove();
                        }
                    }
                }
                if (tab.CommandGroups.Length == 0)
                {
                    tab.Remove();
                }
            }
        }
    }
}
