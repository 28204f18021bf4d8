/*
 * Builds a throwaway folder tree for each test: a data folder whose local config points at a
 * sibling global folder, a global config with nested relation groups, and a one-entry translations
 * file. It then clears the process-wide service registry and notifier by reflection. The assembly
 * attribute runs tests one at a time, which those shared statics need, and Dispose deletes the
 * tree.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using Cyvirex.Application.Framework;
using Cyvirex.Application.Localization;
using Cyvirex.Common.Tools;
using Cyvirex.Configuration;
using Eplan.EplApi.Base;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cyvirex.Tests
{
    /// <summary>
    /// A data folder in a temporary directory laid out as the programs expect it, with a local
    /// config pointing at a global config, and a fresh service registry.
    /// </summary>
    public class TestData : IDisposable
    {
        /// <summary>
        /// A new GUID in N format (32 hex digits, no dashes) for each instance keeps runs from
        /// sharing folders.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "cyvirex-tests-" + Guid.NewGuid().ToString("N"));
        public string DataFolder => Path.Combine(Root, "data");
        public string GlobalFolder => Path.Combine(Root, "global");
        public string SharedLocalConfig => CheckConfigurationFolder.GetPathToLocalConfig(DataFolder);
        public string GlobalConfigPath => Path.Combine(GlobalFolder, Var.GlobalConfigName);
        public string TranslationsPath => CheckConfigurationFolder.GetPathToTranslationsFile(DataFolder);
        public static readonly string MPrintPro = Path.Combine(ValidatorTests.SourceRoot(), "stubs", "MPrintPro", "MPrintPro.sh");

        /// <summary>
        /// The example host's labelling schemes and import scripts.
        /// </summary>
        public static readonly string Example = Path.Combine(ValidatorTests.SourceRoot(), "stubs", "EplanHost", "example");

        /// <summary>
        /// The per-user copy of the local config sits beside the shared one, under a folder named
        /// after the current Windows identity.
        /// </summary>
        public string UserCopy => Path.Combine(Path.GetDirectoryName(SharedLocalConfig), Var.UserConfigsFolderName,
            WindowsIdentity.GetCurrent().Name, Var.LocalConfigName);

        /// <summary>
        /// Rel A sits in group Terminals, Rel B in the nested group Inner, and Rel C at top level
        /// with de_DE, so readers meet both nesting and a second language; the second SubgroupName
        /// is nil.
        /// </summary>
        public const string GlobalXml = @"<?xml version=""1.0"" encoding=""utf-8""?>
<GlobalConfig xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"">
  <PathToMPrintProExport>mprint</PathToMPrintProExport>
  <MarkingMaterialSubgroups><SubgroupName>7</SubgroupName><SubgroupName xsi:nil=""true"" /></MarkingMaterialSubgroups>
  <ListOfRelations>
    <Group Name=""Terminals"">
      <Relation><IsChecked>true</IsChecked><RelationName>Rel A</RelationName><EplanScheme>a.xml</EplanScheme><ImportScript>a.mis</ImportScript><Language>en_US</Language></Relation>
      <Group Name=""Inner""><Relation><IsChecked>false</IsChecked><RelationName>Rel B</RelationName><EplanScheme>b.xml</EplanScheme><ImportScript>b.mis</ImportScript><Language>en_US</Language></Relation></Group>
    </Group>
    <Relation><IsChecked>false</IsChecked><RelationName>Rel C</RelationName><EplanScheme>c.xml</EplanScheme><ImportScript>c.mis</ImportScript><Language>de_DE</Language></Relation>
  </ListOfRelations>
</GlobalConfig>";

        public TestData(string mprintPro = "mprint.sh")
        {
            // Creating the Eplan folder also creates DataFolder itself, since CreateDirectory
            // makes every missing parent.
            LinkBackslashFolder(DataFolder);
            Directory.CreateDirectory(Path.GetDirectoryName(SharedLocalConfig));
            Directory.CreateDirectory(GlobalFolder);
            File.WriteAllText(SharedLocalConfig, LocalXml(GlobalFolder, mprintPro));
            File.WriteAllText(GlobalConfigPath, GlobalXml);
            Directory.CreateDirectory(Path.GetDirectoryName(TranslationsPath));
            // Only the save button id is present, in en_US and de_DE; LocalizationTests relies on
            // every other id being absent.
            File.WriteAllText(TranslationsPath, "<translations><localizedString id=\"cyvirex.gui.save.button.label\" en_US=\"Save\" de_DE=\"Speichern\" /></translations>");
            // Services are reset last, after every file the new localization manager may read
            // exists.
            ResetServices();
        }

        /// <summary>
        /// Under Mono on Linux, Eplan\M-Print_PRO_eCAD is one folder name to some calls and two
        /// folders to others; lay-data.sh links the one to the other, and so does this.
        /// </summary>
        public static void LinkBackslashFolder(string folder)
        {
            Directory.CreateDirectory(Path.Combine(folder, "Eplan", "M-Print_PRO_eCAD"));
            // ln -s makes an entry whose name contains a literal backslash and points to the real
            // Eplan/M-Print_PRO_eCAD relative to folder. UseShellExecute false starts ln directly,
            // and WaitForExit makes sure the link exists before the caller goes on.
            var link = new ProcessStartInfo("ln", "-s Eplan/M-Print_PRO_eCAD \"Eplan\\M-Print_PRO_eCAD\"") { WorkingDirectory = folder, UseShellExecute = false };
            using (var process = Process.Start(link))
            {
                process.WaitForExit();
            }
        }

        /// <summary>
        /// Both arguments are pasted into the text as given; the other settings are fixed, with
        /// dialog size and position zero.
        /// </summary>
        public static string LocalXml(string globalFolder, string mprintPro) => @"<?xml version=""1.0"" encoding=""utf-8""?>
<LocalConfig>
  <PathToGlobalConfig>" + globalFolder + @"</PathToGlobalConfig>
  <PathToMPrintPro>" + mprintPro + @"</PathToMPrintPro>
  <LastUsedExportMode>PrintExportFile</LastUsedExportMode>
  <QualityChecks>false</QualityChecks>
  <HeightOfDialog>0</HeightOfDialog>
  <WidthOfDialog>0</WidthOfDialog>
  <PositionOfDialog><X>0</X><Y>0</Y></PositionOfDialog>
</LocalConfig>";

        /// <summary>
        /// Empties the static service registry and registers a localization manager on this
        /// data folder, as every program does first.
        /// </summary>
        public void ResetServices()
        {
            // Nulling these private statics drops whatever an earlier test registered, so each
            // TestData starts from an empty registry and no notifier instance.
            typeof(ServiceProvider).GetField("_services", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            typeof(Notifier).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Notifier.Release();
            ServiceProvider.RegisterService(typeof(ILocalizationManager), new LocalizationManager(DataFolder));
        }

        /// <summary>
        /// The add-on as EPLAN knows it: the add-on setting names a file in a folder whose
        /// app.config gives this data folder.
        /// </summary>
        public string InstallAddOn()
        {
            // The add-on folder's app.config names this DataFolder. The settings file names a DLL
            // inside that folder, the GUI language en_US and an EXAMPLE path variable for the
            // example stubs, and ReadSettings loads it into EPLAN's settings.
            var addOnFolder = Path.Combine(Root, "addon");
            Directory.CreateDirectory(addOnFolder);
            File.WriteAllText(Path.Combine(addOnFolder, "app.config"), "<configuration><ConfigurationFolder>" + DataFolder + "</ConfigurationFolder></configuration>");
            var settings = Path.Combine(Root, "settings.xml");
            File.WriteAllText(settings, "<Settings><CAT name=\"STATION\"><MOD name=\"AF\"><LEV1 name=\"ApiModules\"><Setting name=\"M-Print® PRO_eCAD\"><Val>"
                + Path.Combine(addOnFolder, "Eplan.EplAddin.RenroDex.dll") + "</Val></Setting></LEV1></MOD></CAT>"
                + "<CAT name=\"USER\"><MOD name=\"SYSTEM\"><LEV1 name=\"GUI\"><Setting name=\"LANGUAGE\"><Val>en_US</Val></Setting></LEV1></MOD>"
                + "<MOD name=\"PathMap\"><LEV1 name=\"Variables\"><Setting name=\"EXAMPLE\"><Val>" + Example + "</Val></Setting></LEV1></MOD></CAT></Settings>");
            new Settings().ReadSettings(settings);
            return addOnFolder;
        }

        public static List<string> Errors(IConfigManager configManager)
        {
            var list = new List<string>();
            // A null message list gives an empty result instead of an exception.
            foreach (var message in configManager.GetConfigurationErrors.XmlValidationMessages ?? new List<XmlValidationMessage>())
            {
                list.Add(message.Message);
            }
            return list;
        }

        public void Dispose()
        {
            // An IOException from the delete is swallowed so cleanup trouble never fails a test;
            // the folder then stays in the temp directory.
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}
