/*
 * Checks the localization manager against the one-entry translations file that TestData writes and
 * against the shipped file. Switching the display language changes what ResourceString values
 * return, a language missing from the file gives the en_US text, and the file on disk ends up with
 * an entry for every StringDefinitions field. Each test gets its own TestData, so it starts from a
 * registry holding only the localization manager.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Cyvirex.Application.Framework;
using Cyvirex.Application.Localization;
using Xunit;

namespace Cyvirex.Tests
{
    /// <summary>
    /// The user's GUI language selects the translations, and missing ids are appended.
    /// </summary>
    public class LocalizationTests : IDisposable
    {
        private readonly TestData _data = new TestData();

        [Fact]
        public void Setting_the_language_loads_its_texts_falls_back_to_en_US_and_appends_missing_ids()
        {
            var manager = ServiceProvider.GetService<ILocalizationManager>();

            manager.CurrentUserDisplayLanguage = "de_DE";
            Assert.Equal("Speichern", StringDefinitions.GuiSaveButtonLabel.Value);

            // The test file has no fr_FR attribute, so the expected Save is the en_US text.
            manager.CurrentUserDisplayLanguage = "fr_FR";
            Assert.Equal("Save", StringDefinitions.GuiSaveButtonLabel.Value);

            // The file is read again after the lookups to see what the manager wrote back: equal
            // counts plus an empty Except expect every definition's id in the file and no more
            // entries than definitions.
            var ids = XDocument.Load(_data.TranslationsPath).Root.Elements("localizedString").Select(e => (string)e.Attribute("id")).ToList();
            var definitions = typeof(StringDefinitions).GetFields().Select(f => ((ResourceString)f.GetValue(null)).Id).ToList();
            Assert.Equal(definitions.Count, ids.Count);
            Assert.Empty(definitions.Except(ids));
            var appended = XDocument.Load(_data.TranslationsPath).Root.Elements("localizedString")
                .Single(e => (string)e.Attribute("id") == StringDefinitions.GuiCancelButtonLabel.Id);
            Assert.Equal("Cancel", (string)appended.Attribute("en_US"));
        }

        [Fact]
        public void The_shipped_translations_give_every_text_without_the_untranslated_mark()
        {
            // The shipped translations overwrite the test file before the language is set, so the
            // lookups below use the shipped texts.
            File.Copy(Path.Combine(ValidatorTests.SourceRoot(), "Cyvirex.Application.Localization", "data", "translations.xml"), _data.TranslationsPath, true);
            ServiceProvider.GetService<ILocalizationManager>().CurrentUserDisplayLanguage = "en_US";

            foreach (var field in typeof(StringDefinitions).GetFields())
            {
                // A value starting with * counts as untranslated; the field name is the assertion
                // message, so a failure names the definition.
                Assert.False(((ResourceString)field.GetValue(null)).Value.StartsWith("*"), field.Name);
            }
            Assert.Equal("Cannot read global configuration: x", StringDefinitions.ReadGlobalConfig.Format("x"));
        }

        public void Dispose() => _data.Dispose();
    }
}
