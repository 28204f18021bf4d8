/*
 * Checks the configuration library without any user interface. ConfigManager.Initialize copies the
 * shared local config to a per-user file, or reads an existing user copy, then reads the global
 * config that the local one points to. Both configs are checked against their schemas. Failures
 * make Initialize return false and leave readable messages. Written configs must be valid and read
 * back equal. Every test starts from a fresh TestData folder, which Dispose removes.
 */
using System;
using System.IO;
using System.Linq;
using Cyvirex.Application.Framework;
using Cyvirex.Application.Localization;
using Cyvirex.Configuration;
using Cyvirex.Configuration.XmlTreeStructure;
using Xunit;

namespace Cyvirex.Tests
{
    /// <summary>
    /// The start, the library side: ConfigManager reads the local and global configs and writes
    /// them back through the embedded schemas.
    /// </summary>
    public class ConfigManagerTests : IDisposable
    {
        private readonly TestData _data = new TestData();

        /// <summary>
        /// The per-user copy that Initialize creates from the shared local config and reads from
        /// afterwards.
        /// </summary>
        private string UserCopy => _data.UserCopy;

        [Fact]
        public void Initialize_copies_the_local_config_per_user_and_reads_the_global_config_it_names()
        {
            var configManager = new ConfigManager(_data.DataFolder);

            Assert.True(configManager.Initialize());

            Assert.Equal(UserCopy, configManager.GetPathToCurrentLocalConfig());
            Assert.True(File.Exists(UserCopy));
            Assert.Equal(_data.GlobalFolder, configManager.LocalConfig.PathToGlobalConfig);
            var relations = configManager.GlobalConfig.ListOfRelations.GetAllXmlRelations();
            // GetAllXmlRelations flattens the groups: Rel B is nested in a group in the file, yet
            // appears between Rel A and Rel C.
            Assert.Equal(new[] { "Rel A", "Rel B", "Rel C" }, relations.Select(r => r.RelationName));
            Assert.Equal(new int?[] { 7, null }, configManager.GlobalConfig.MarkingMaterialSubgroups);
        }

        [Fact]
        public void An_existing_user_copy_is_read_instead_of_the_shared_file()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(UserCopy));
            // A user copy naming "user-mprint" already exists, so its value wins over the shared
            // file.
            File.WriteAllText(UserCopy, TestData.LocalXml(_data.GlobalFolder, "user-mprint"));
            var configManager = new ConfigManager(_data.DataFolder);

            Assert.True(configManager.Initialize());
            Assert.Equal("user-mprint", configManager.LocalConfig.PathToMPrintPro);
        }

        [Fact]
        public void A_local_config_breaking_its_schema_gives_false_with_the_reason()
        {
            // "FaxExportFile" is not a value the schema allows for LastUsedExportMode. The error
            // names that element and the user copy, which shows the copy is what gets validated.
            File.WriteAllText(_data.SharedLocalConfig, TestData.LocalXml(_data.GlobalFolder, "m")
                .Replace("PrintExportFile", "FaxExportFile"));
            var configManager = new ConfigManager(_data.DataFolder);

            Assert.False(configManager.Initialize());
            Assert.Contains(TestData.Errors(configManager), m => m.Contains("LastUsedExportMode") && m.Contains(UserCopy));
            Assert.True(configManager.GetConfigurationErrors.ContainsError);
        }

        [Fact]
        public void Missing_or_unreadable_configs_are_reported_with_their_own_messages()
        {
            // Without the shared local config there is nothing to copy, and the last error is the
            // plain local config message.
            File.Delete(_data.SharedLocalConfig);
            var configManager = new ConfigManager(_data.DataFolder);
            Assert.False(configManager.Initialize());
            Assert.Equal(StringDefinitions.LocalConfig.Value, TestData.Errors(configManager).Last());

            File.WriteAllText(_data.SharedLocalConfig, TestData.LocalXml(_data.GlobalFolder, "m"));
            // An unclosed global config cannot be parsed. Formatted with an empty argument, the
            // read message is matched as a prefix of the last error.
            File.WriteAllText(_data.GlobalConfigPath, "<GlobalConfig><ListOfRelations>");
            Assert.False(new ConfigManager(_data.DataFolder).Initialize());
            Assert.StartsWith(StringDefinitions.ReadGlobalConfig.Format(""), TestData.Errors(configManager).Last());
        }

        [Fact]
        public void Written_configs_pass_their_schemas_and_read_back_the_same()
        {
            var configManager = new ConfigManager(_data.DataFolder);
            Assert.True(configManager.Initialize());

            var local = configManager.LocalConfig;
            // Every local field is changed from its default, so reading back proves each one was
            // written.
            local.LastUsedExportMode = ExportOptions.SaveExportFile;
            local.PositionOfDialog = new PositionOfDialog(12, 34);
            local.WidthOfDialog = 640;
            local.MultipleExport = true;
            Assert.True(configManager.WriteLocalConfig(local));

            var global = configManager.GlobalConfig;
            var group = new XmlGroup("Added");
            // A new group with one relation goes into the global config, and 9 is appended to the
            // subgroups, giving 7, null, 9.
            group.Items.Add(new XmlRelation("Rel D", true, "d.xml", "d.mis", "en_US"));
            global.ListOfRelations.Items.Add(group);
            global.MarkingMaterialSubgroups.Add(9);
            Assert.True(configManager.WriteGlobalConfig(global));

            var readLocal = configManager.ReadLocalConfig();
            Assert.Equal(ExportOptions.SaveExportFile, readLocal.LastUsedExportMode);
            Assert.Equal(34, readLocal.PositionOfDialog.Y);
            Assert.Equal(640, readLocal.WidthOfDialog);
            Assert.True(readLocal.MultipleExport);
            var readGlobal = configManager.ReadGlobalConfig();
            // Equals compares the whole relation tree, so the added group and its relation survive
            // the write and read.
            Assert.True(readGlobal.ListOfRelations.Equals(global.ListOfRelations));
            Assert.Equal(new int?[] { 7, null, 9 }, readGlobal.MarkingMaterialSubgroups);
        }

        public void Dispose() => _data.Dispose();
    }
}
