/*
 * Loads translated strings from an XML file for the display language and serves them by id. Only
 * setting CurrentUserDisplayLanguage loads anything; the constructor just records the culture, so
 * lookups return empty until the property is first set. Each load keeps the chosen language's
 * text, falling back to en_US. It then appends elements for StringDefinitions entries the file
 * lacks and writes the file back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Cyvirex.Application.Framework;

namespace Cyvirex.Application.Localization
{
    public class LocalizationManager : ILocalizationManager
    {
        private const string DefaultTranslationsLanguage = "en_US";

        private string _currentUserDisplayLanguage;

        private readonly string _mainUserAppDataFolder;

        public string CurrentUserDisplayLanguage
        {
            get => _currentUserDisplayLanguage;
            set
            {
                //when current user display language is changed - reload translations from the file
                _currentUserDisplayLanguage = value;

                // Reloads on every assignment, even of the same value; a failed load is not
                // reported here and leaves the dictionary empty.
                LoadLocalizations();
            }
        }

        private Dictionary<string, string> _translations = new Dictionary<string, string>();

        public LocalizationManager(string mainUserAppDataFolder = null)
        {
            // E.g. de-DE becomes de_DE to match attribute names.
            _currentUserDisplayLanguage = CultureInfo.CurrentCulture.Name.Replace('-', '_');

            _mainUserAppDataFolder = mainUserAppDataFolder;
        }

        public string GetTranslation(string resourceStringId)
        {
            // Unknown ids give string.Empty, which ResourceString treats as untranslated.
            if (_translations.Any(s => s.Key == resourceStringId))
                return _translations[resourceStringId];

            return string.Empty;
        }

        /// <summary>
        /// Appended elements carry only id and en_US and are not added to _translations now, so
        /// they take effect on a later load.
        /// </summary>
        private static void UpdateTranslations(XmlDocument translationsXml, List<string> allKeys)
        {
            if (translationsXml.DocumentElement == null)
                return;

            var stringDefinitionType = typeof(StringDefinitions);
            foreach (var fieldInfo in stringDefinitionType.GetFields())
            {
                // The appended en_US text is the definition's default, without the "*" mark.
                var val = fieldInfo.GetValue(null) as ResourceString;
                if (val != null && allKeys.All(k => k != val.Id))
                {
                    var element = translationsXml.CreateElement("localizedString");

                    var idAttribute = translationsXml.CreateAttribute("id");
                    idAttribute.Value = val.Id;
                    element.SetAttributeNode(idAttribute);

                    var enAttribute = translationsXml.CreateAttribute(DefaultTranslationsLanguage);
                    enAttribute.Value = val.DefaultValue;
                    element.SetAttributeNode(enAttribute);

                    translationsXml.DocumentElement.AppendChild(element);
                }
            }
        }

        private bool LoadLocalizations()
        {
            var allKeys = new List<string>();

            // Reset first, so a missing or malformed file leaves no stale translations.
            _translations = new Dictionary<string, string>();

            try
            {
                var translationsFilePath = CheckConfigurationFolder.GetPathToTranslationsFile(_mainUserAppDataFolder);

                // An absent file shows a blocking message box and returns false.
                if (!File.Exists(translationsFilePath))
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("Error loading translations file: {0}. Please check paths", translationsFilePath));
                    return false;
                }

                var translationsXml = new XmlDocument();
                translationsXml.Load(translationsFilePath);

                // The root must be named translations; e.g. <localizedString id="x" en_US="Hi"
                // de_DE="Hallo"/> gives Hallo for de_DE and Hi for fr_FR.
                var translations = translationsXml.SelectNodes("translations/localizedString");
                if (translations?.Count > 0)
                {
                    foreach (XmlNode xmlNode in translations)
                    {
                        if (xmlNode.Attributes != null && xmlNode.Attributes["id"] != null)
                        {
                            // Ids are recorded even without usable text so they are not appended
                            // again; such ids get no dictionary entry.
                            allKeys.Add(xmlNode.Attributes["id"].Value);

                            if (xmlNode.Attributes[CurrentUserDisplayLanguage] != null)
                            {
                                // A later element with the same id replaces the earlier text.
                                _translations[xmlNode.Attributes["id"].Value] = xmlNode.Attributes[CurrentUserDisplayLanguage].Value;
                            }
                            else if (xmlNode.Attributes[DefaultTranslationsLanguage] != null)
                            {
                                _translations[xmlNode.Attributes["id"].Value] = xmlNode.Attributes[DefaultTranslationsLanguage].Value;
                            }
                        }
                    }
                }

                UpdateTranslations(translationsXml, allKeys);

                try
                {
                    // Written back after every successful parse, even when nothing was appended.
                    translationsXml.Save(translationsFilePath);
                }
                catch (UnauthorizedAccessException)
                {
                    // A read-only file is tolerated; in-memory translations stay usable.
                    return true;
                }

                return true;
            }
            catch (XmlException)
            {
                // Malformed XML returns false; other exceptions, such as I/O errors, reach the
                // caller of the setter.
                return false;
            }
        }

        private static string AssemblyDirectory
        {
            get
            {
                // Turns the code-base URI into a directory path, unescaping sequences such as %20.
                var codeBase = Assembly.GetExecutingAssembly().CodeBase;
                var uri = new UriBuilder(codeBase);
                var path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);
            }
        }
    }
}
