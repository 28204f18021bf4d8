// The example host: one short program doing EPLAN's part for the add-in, as the EPLAN API stand-in
// lets it (EPLAN is a CAD system and is not rebuilt). It opens a project and parts from a small XML
// file, loads the add-in that the add-on setting names, registers it, its actions and its check, runs
// the action named on its command line and prints the result, the project's messages and the ribbon.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Eplan.EplApi.ApplicationFramework;
using Eplan.EplApi.Base;
using Eplan.EplApi.DataModel;
using Eplan.EplApi.DataModel.EObjects;
using Eplan.EplApi.EServices;
using Eplan.EplApi.Gui;
using Eplan.EplApi.HEServices;
using Eplan.EplApi.MasterData;

namespace EplanHost
{
    /// <summary>
    /// Calls the add-in's OnRegister, OnInit and OnInitGui in that order and then fires
    /// OnMainStart, all before any action or check is registered. Actions are keyed by the name
    /// their OnRegister sets, so a later action that gives the same name replaces the earlier one.
    /// An action name on the command line that no action registered throws from the dictionary
    /// lookup. OnMainEnd and OnExit run only if nothing before them throws.
    /// </summary>
    public static class Program
    {
        private const string AddOnSetting = "STATION.AF.ApiModules.M-Print® PRO_eCAD";

        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("Usage: EplanHost.exe <example.xml> <action name>");
                return 2;
            }
            var project = Open(args[0]);
            var addIn = Assembly.LoadFrom(Path.GetFullPath(new Settings().GetStringSetting(AddOnSetting, 0)));

            var module = (IEplAddIn)Activator.CreateInstance(addIn.GetTypes().Single(t => typeof(IEplAddIn).IsAssignableFrom(t)));
            var loadOnStart = false;
            module.OnRegister(ref loadOnStart);
            module.OnInit();
            module.OnInitGui();
            Eplan.EplApi.ApplicationFramework.EventHandler.Fire("Eplan.EplApi.OnMainStart", null);

            var actions = new Dictionary<string, IEplAction>();
            foreach (var type in addIn.GetTypes().Where(t => !t.IsAbstract && typeof(IEplAction).IsAssignableFrom(t)))
            {
                var action = (IEplAction)Activator.CreateInstance(type);
                string name = null;
                var ordinal = 0;
                action.OnRegister(ref name, ref ordinal);
                actions[name] = action;
            }
            foreach (var type in addIn.GetTypes().Where(t => !t.IsAbstract && typeof(Verification).IsAssignableFrom(t)))
            {
                Check.Register((Verification)Activator.CreateInstance(type));
            }

            var context = new ActionCallingContext();
            var run = actions[args[1]];
            if (run is IEplActionEnable enable && !enable.Enabled(args[1], context))
            {
                Console.WriteLine("{0} is disabled", args[1]);
            }
            else
            {
                Console.WriteLine("{0} returned {1}", args[1], run.Execute(context));
            }
            foreach (var message in project.Messages)
            {
                Console.WriteLine("Message {0}: {1}", message.GetCategory(), message.Text);
            }
            foreach (var tab in new RibbonBar().Tabs)
            {
                foreach (var group in tab.CommandGroups)
                {
                    foreach (var command in group.GetCommands(false).Values)
                    {
                        Console.WriteLine("Ribbon: {0} / {1} / {2} -> {3}{4}", tab.Name, group.Name, command.Text, command.ActionCommandLine,
                            command.Icon != null ? " (icon " + command.Icon.Path + ")" : "");
                    }
                }
            }

            Eplan.EplApi.ApplicationFramework.EventHandler.Fire("Eplan.EplApi.OnMainEnd", null);
            module.OnExit();
            return 0;
        }

        /// <summary>
        /// Opens the example: a Project (name, displayed languages, terminals with their articles)
        /// and Parts (product group, subgroup, accessory lists and list references).
        /// </summary>
        private static Project Open(string file)
        {
            var example = XDocument.Load(file).Root;
            var projectElement = example.Element("Project");
            var project = new Project((string)projectElement.Attribute("name"));
            project.Settings.Values["TRANSLATEGUI.TRANSLATE_LANGUAGES"] = new List<string> { (string)projectElement.Attribute("languages") };
            foreach (var terminal in projectElement.Elements("Terminal"))
            {
                project.Objects.Add(new Terminal
                {
                    Name = (string)terminal.Attribute("name"),
                    ArticleReferences = terminal.Elements("Article").Select(a => new ArticleReference
                    {
                        Article = a.Attribute("partNr") == null ? null : new Article { PartNr = (string)a.Attribute("partNr"), VariantNr = (string)a.Attribute("variantNr") ?? "" }
                    }).ToArray()
                });
            }
            ProjectManager.Opened.Add(project);
            SelectionSet.Current = project;
            SelectionSet.Selected.Add(project);

            foreach (var part in example.Elements("Part"))
            {
                var mdPart = new MDPart
                {
                    PartNr = (string)part.Attribute("partNr"),
                    ProductGroup = (MDPartsDatabaseItem.Enums.ProductGroup)Enum.Parse(typeof(MDPartsDatabaseItem.Enums.ProductGroup), (string)part.Attribute("productGroup")),
                    AccessoryPositions = part.Elements().Select(position => position.Name == "AccessoryList"
                        ? new MDAccessoryPosition { Type = MDPartsDatabaseItem.Enums.Type.AccessoryList, Name = (string)position.Attribute("partNr") }
                        : new MDAccessoryPosition
                        {
                            Type = MDPartsDatabaseItem.Enums.Type.AccessoryListReference,
                            AccessoryList = new MDAccessoryList { AccessoryListPositions = position.Elements("Position").Select(p => new MDAccessoryListPosition { PartNr = (string)p.Attribute("partNr") }).ToArray() }
                        }).ToArray()
                };
                mdPart.Properties.ARTICLE_PRODUCTSUBGROUP = (string)part.Attribute("subgroup") ?? "0";
                MDPartsManagement.Parts.Add(mdPart);
            }
            return project;
        }
    }
}
