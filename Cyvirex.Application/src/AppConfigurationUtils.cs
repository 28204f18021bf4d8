/*
 * Reads the add-on's data folder path from an app.config XML file kept beside the add-on's
 * registered location in EPLAN settings. GetAddonPath finds that location from a settings entry,
 * and GetDataFolderFromAppCfgFile loads the XML there and reads one child element of the root. Any
 * failure along the way is reported as a fatal-error message and turned into an empty string.
 */
using System;
using System.IO;
using System.Xml.Linq;
using Eplan.EplApi.Base;

namespace Cyvirex.Application
{
    public class AppConfigurationUtils
    {
        private const string AddOnSetting = "STATION.AF.ApiModules.M-Print® PRO_eCAD";
        private const string AppCfgFileName = "app.config";
        private const string DataFolderElementName = "ConfigurationFolder";


        /// <summary>
        /// function enables to read data folder path from addon configuration file
        /// </summary>
        public static string GetDataFolderFromAppCfgFile()
        {
            try
            {
                // A null result here makes Path.Combine throw, which ends up in the catch below.
                var addonFolderPath = GetAddonPath();
                var configFilePath = Path.Combine(addonFolderPath, AppCfgFileName);
                var document = XDocument.Load(configFilePath);
                if (document == null || document.Root == null)
                {
                    throw new Exception(String.Format("File 'app.config' is corrupted or doesn't exist at path {0}.", configFilePath));
                }
                var dataFolderElement = document.Root.Element(DataFolderElementName);
                // A missing element falls through to the empty-string return without any message.
                if (dataFolderElement != null)
                {
                    return dataFolderElement.Value;
                }
            }
            catch (Exception ex)
            {
                using (BaseException bex = new BaseException(String.Format("{0}{1}{2}",
                    "M-Print® PRO_eCAD Add-on - Cannot load main application configuration file.",
                    " Exception message: '",
                    ex.Message + "'."), MessageLevel.FatalError))
                {
                    bex.FixMessage();
                }
            }

            return String.Empty;
        }

        private static string GetAddonPath()
        {
            Settings eplanSettings = new Settings();
            if (!eplanSettings.ExistSetting(AddOnSetting))
            {
                throw new Exception("Can't find .M-Print® PRO_eCAD Add-on settings!");
            }
            if (eplanSettings.GetCountOfDefaultValues(AddOnSetting) > 0)
            {
                // Only the first default value (index 0) is used, and its directory becomes the
                // add-on folder.
                return Path.GetDirectoryName(eplanSettings.GetStringSetting(AddOnSetting, 0));
            }

            // The setting exists but has no default values.
            return null;
        }
    }
}
