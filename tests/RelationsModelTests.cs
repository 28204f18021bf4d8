/*
 * Builds a config manager on the temporary data folder, saves a one-relation list through
 * RelationsModel, and reads the global config file back as text.
 */
using System;
using System.IO;
using Cyvirex.Application.Framework;
using Cyvirex.Common.Tools;
using Cyvirex.Configuration;
using Cyvirex.Configuration.XmlTreeStructure;
using Cyvirex.Model;
using Xunit;

namespace Cyvirex.Tests
{
    /// <summary>
    /// Saving, the model side: RelationsModel writes the relations into the global config.
    /// </summary>
    public class RelationsModelTests : IDisposable
    {
        private readonly TestData _data = new TestData();

        [Fact]
        public void Save_writes_the_given_relations_into_the_global_config_file()
        {
            var configManager = new ConfigManager(_data.DataFolder);
            // The config manager and notifier are registered by hand, because ResetServices leaves
            // only the localization manager in the registry.
            ServiceProvider.RegisterService(typeof(IConfigManager), configManager);
            ServiceProvider.RegisterService(typeof(INotifier), Notifier.Instance(_data.DataFolder));
            Assert.True(configManager.Initialize());
            var model = new RelationsModel();
            var relations = new ListOfRelations();
            relations.Items.Add(new XmlRelation("Only one", true, "o.xml", "o.mis", "en_US"));

            Assert.True(model.Save(relations));

            var written = File.ReadAllText(_data.GlobalConfigPath);
            Assert.Contains("<RelationName>Only one</RelationName>", written);
            // Rel A comes from the global config TestData writes. Its absence means the saved list
            // replaces the old relations instead of adding to them, while the export path stays as
            // it was.
            Assert.DoesNotContain("Rel A", written);
            Assert.Contains("<PathToMPrintProExport>mprint</PathToMPrintProExport>", written);
        }

        public void Dispose() => _data.Dispose();
    }
}
