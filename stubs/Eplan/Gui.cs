// Stand-in for the EPLAN API's Gui namespace (EPLAN is a CAD system, not rebuilt here): the ribbon,
// in memory.
using System.Collections.Generic;
using System.Linq;

namespace Eplan.EplApi.Gui
{
    public class RibbonIcon
    {
        public string Path { get; }

        internal RibbonIcon(string path)
        {
            Path = path;
        }
    }

    public class RibbonCommand
    {
        internal RibbonCommandGroup Group;
        public string Text { get; internal set; }
        public string ActionCommandLine { get; internal set; }
        public RibbonIcon Icon { get; internal set; }

        public void Remove()
        {
            Group.Commands.Remove(this);
        }
    }

    public class RibbonCommandGroup
    {
        internal RibbonTab Tab;
        internal readonly List<RibbonCommand> Commands = new List<RibbonCommand>();
        public string Name { get; internal set; }

        /// <summary>
        /// A command of the same text replaces the one there.
        /// </summary>
        public RibbonCommand AddCommand(string text, string actionCommandLine, RibbonIcon icon = null)
        {
            Commands.RemoveAll(c => c.Text == text);
            var command = new RibbonCommand { Group = this, Text = text, ActionCommandLine = actionCommandLine, Icon = icon };
            Commands.Add(command);
            return command;
        }

        public Dictionary<string, RibbonCommand> GetCommands(bool recursive)
        {
            return Commands.ToDictionary(c => c.Text);
        }

        public void Remove()
        {
            Tab.Groups.Remove(this);
        }
    }

    public class RibbonTab
    {
        internal readonly List<RibbonCommandGroup> Groups = new List<RibbonCommandGroup>();
        public string Name { get; internal set; }

        public RibbonCommandGroup[] CommandGroups => Groups.ToArray();

        /// <summary>
        /// A group of the same name is the one there.
        /// </summary>
        public RibbonCommandGroup AddCommandGroup(string name)
        {
            var group = Groups.FirstOrDefault(g => g.Name == name);
            if (group == null)
            {
                group = new RibbonCommandGroup { Tab = this, Name = name };
                Groups.Add(group);
            }
            return group;
        }

        public void Remove()
        {
            RibbonBar.AllTabs.Remove(this);
        }
    }

    /// <summary>
    /// EPLAN's one ribbon.
    /// </summary>
    public class RibbonBar
    {
        internal static readonly List<RibbonTab> AllTabs = new List<RibbonTab>();

        public RibbonTab[] Tabs => AllTabs.ToArray();

        public RibbonTab GetTab(string name)
        {
            return AllTabs.FirstOrDefault(t => t.Name == name);
        }

        public RibbonTab AddTab(string name)
        {
            var tab = new RibbonTab { Name = name };
            AllTabs.Add(tab);
            return tab;
        }

        public RibbonIcon AddIcon(string path)
        {
            return new RibbonIcon(path);
        }
    }
}
