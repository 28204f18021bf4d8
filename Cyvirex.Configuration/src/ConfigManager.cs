using System;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Xml;
using System.Xml.Serialization;
using Cyvirex.Application.Framework;
using Cyvirex.Config.Validator;
using Var = Cyvirex.Application.Framework.Var;
using StringDefinitions = Cyvirex.Application.Localization.StringDefinitions;

namespace Cyvirex.Configuration
{
    /// <summary>
    /// Provides methods for working with configs
    /// </summary>
    public class ConfigManager : IConfigManager
    {
        /// <summary>
        /// XML configuration errors.
        /// </summary>
        private static readonly XmlValidationData XmlValidationData = new XmlValidationData();

        /// <summary>
        /// Synchronization object.
        /// </summary>
        private static readonly object SyncRoot = new object();

        /// <summary>
        /// Path to data folder
        /// </summary>
        private readonly string _pathToDataFolder;

        /// <summary>
        /// Singleton instance
        /// </summary>
        private static ConfigManager _instance;

        /// <summary>
        /// Path for global config file.
        /// </summary>
        private static string _pathToGlobalConfig = string.Empty;

        /// <summary>
        /// Path for local config file.
        /// </summary>
        private static string _pathToLocalConfig = string.Empty;

        /// <summary>
        /// Contain global configuration data.
        /// </summary>
        private static GlobalConfig _lastGlobalConfig = new GlobalConfig();

        /// <summary>
        /// Contain local configuration data.
        /// </summary>
        private static LocalConfig _localConfig = new LocalConfig();

        /// <summary>
        /// Indicate if global config is changed and should be rewriting
        /// </summary>
        private static bool _isGlobalConfigChanged;

        /// <summary>
        /// Return XML configuration errors.
        /// </summary>
        public XmlValidationData GetConfigurationErrors
        {
            get
            {
                return XmlValidationData;
            }
        }

        /// <summary>
        /// Return _isGlobalConfigChanged
        /// </summary>
        public bool IsGlobalConfigChanged
        {
            get { return _isGlobalConfigChanged; }
        }

        /// <summary>
        /// Return global config
        /// </summary>
        public GlobalConfig GlobalConfig
        {
            get { return _lastGlobalConfig; }
        }

        /// <summary>
        /// Return local config
        /// </summary>
        public LocalConfig LocalConfig
        {
            get { return _localConfig; }
        }

        /// <summary>
        /// Creates new configuration manager
        /// </summary>
        /// <param name="pathToDataFolder">Path to data folder</param>
        public ConfigManager(string pathToDataFolder)
        {
            _pathToDataFolder = pathToDataFolder;
        }

        /// <summary>
        /// Reading global and local configs.
        /// </summary>
        public bool Initialize()
        {
            // The path returned here points at the shared local config; the per-user copy is
            // resolved from its folder in the next step, so this call must come first.
            var configFolderPath = CheckConfigurationFolder.GetPathToLocalConfig(_pathToDataFolder);
            // Every later read and write of the local config goes to the path set here, which is
            // the per-user copy when it exists or could be made, else the shared file, else empty.
            _pathToLocalConfig = CreateUserLocalCfgIfPossible(configFolderPath);

            var localConfig = ReadLocalConfig();

            if (localConfig != null)
            {
                // The global config location comes from the local config, so the local file must
                // be read first; a null PathToGlobalConfig makes Path.Combine throw here.
                _pathToGlobalConfig = Path.Combine(localConfig.PathToGlobalConfig, Var.GlobalConfigName);
                var globalConfig = ReadGlobalConfig();

                if (globalConfig != null)
                {
                    _lastGlobalConfig = globalConfig;
                    return true;
                }
            }

            // False when either file is missing, fails its schema or cannot be deserialized; the
            // reasons are in GetConfigurationErrors.
            return false;
        }

        /// <summary>
        /// Create user's local config on first start or return path to original local config
        /// </summary>
        /// <param name="pathToLocalConfig">Path to original local config</param>
        /// <returns>Local config - from user or if user's config doesn't exist - original local config is returned </returns>
        private string CreateUserLocalCfgIfPossible(string pathToLocalConfig)
        {
            try
            {
                if (string.IsNullOrEmpty(pathToLocalConfig))
                {
                    return string.Empty;
                }

                // user name
                var userNameFull = WindowsIdentity.GetCurrent().Name;

                // directory containing original local config
                var configFolder = Path.GetDirectoryName(pathToLocalConfig) ?? string.Empty;

                // user's local config path
                var userLocalConfigPath = Path.Combine(configFolder, Var.UserConfigsFolderName, userNameFull, Var.LocalConfigName);

                // if local config for this user already exists - return this path
                if (File.Exists(userLocalConfigPath))
                {
                    // An existing per-user copy is never refreshed from the shared file, so later
                    // edits to the shared local config do not reach users who already have a copy.
                    return userLocalConfigPath;
                }

                // user's local config not exist - try to create new local config if original local config exist
                if (File.Exists(pathToLocalConfig))
                {
                    // create new local config from user's profile
                    var userLocalConfigFolderPath = Path.GetDirectoryName(userLocalConfigPath) ?? string.Empty;

                    // directory not exist - create it
                    if (!Directory.Exists(userLocalConfigFolderPath))
                    {
                        Directory.CreateDirectory(userLocalConfigFolderPath);
                    }

                    // copy original local config to user's profile
                    File.Copy(pathToLocalConfig, userLocalConfigPath);
                }

                // check if local config is created correctly
                if (File.Exists(userLocalConfigPath))
                {
                    // return path to local config from user's profile
                    return userLocalConfigPath;
                }

                // return path to original local config
                return pathToLocalConfig;
            }
            catch (Exception e)
            {
                // Copy failures are logged as errors but do not stop startup: the shared local
                // config is used instead.
                XmlValidationData.Add(
                    XmlValidationMessage.MessageType.Error,
                    string.Format(StringDefinitions.LocalConfigCopyError, e));

                // return path to original local config
                return pathToLocalConfig;
            }
        }

        /// <summary>
        /// Reads the Xml-file containing paths to external config files.
        /// </summary>
        public LocalConfig ReadLocalConfig()
        {
            if (!File.Exists(_pathToLocalConfig))
            {
                // cancel application runtime
                XmlValidationData.Add(XmlValidationMessage.MessageType.Error, StringDefinitions.LocalConfig);
                // Null tells Initialize to stop.
                return null;
            }

            // Schema validation runs on the file before deserializing, so a file that deserializes
            // but breaks the schema is still rejected.
            if (!ValidateLocalConfigByScheme())
            {
                // local config file has not passed the scheme validation
                return null;
            }

            try
            {
                var serializer = new XmlSerializer(typeof(LocalConfig));
                using (StreamReader reader = new StreamReader(_pathToLocalConfig))
                {
                    var result = (LocalConfig)serializer.Deserialize(reader);
                    // Only a successful read replaces the cached local config; on failure the
                    // previous one stays.
                    _localConfig = result;
                    return result;
                }
            }
            catch (Exception exception)
            {
                XmlValidationData.Add(XmlValidationMessage.MessageType.Error,
                    string.Format(
                        StringDefinitions.ReadLocalConfig,
                        exception.Message));
                return null;
            }
        }

        /// <summary>
        /// Reads the Xml-file containing hierarchy and main properties of relations.
        /// </summary>
        public GlobalConfig ReadGlobalConfig()
        {
            if (!File.Exists(_pathToGlobalConfig))
            {
                // cancel application runtime
                XmlValidationData.Add(XmlValidationMessage.MessageType.Error, StringDefinitions.GlobalConfig);
                return null;
            }

            try
            {
                var serializer = new XmlSerializer(typeof(GlobalConfig));
                using (StreamReader reader = new StreamReader(_pathToGlobalConfig))
                {
                    var result = (GlobalConfig)serializer.Deserialize(reader);
                    // On the first read the cached config is a fresh GlobalConfig with no
                    // relations, so no change is reported; only a later reread can set the flag.
                    if (_lastGlobalConfig.ListOfRelations != null)
                    {
                        // Throws if the new file has no ListOfRelations; that lands in the catch
                        // and the read returns null.
                        _isGlobalConfigChanged = !result.ListOfRelations.Equals(_lastGlobalConfig.ListOfRelations);
                    }

                    _lastGlobalConfig = result;
                    return result;
                }
            }
            catch (Exception exception)
            {
                XmlValidationData.Add(XmlValidationMessage.MessageType.Error,
                    string.Format(StringDefinitions.ReadGlobalConfig, exception.Message));
                return null;
            }
        }

        /// <summary>
        /// Writes data to local configuration file.
        /// </summary>
        /// <returns>Indication of successful recording.</returns>
        public bool WriteLocalConfig(LocalConfig localConfig)
        {
            try
            {
                var serializer = new XmlSerializer(typeof(LocalConfig));
                // Overwrites the file in place before validating, so a config that fails the
                // schema stays on disk and the next ReadLocalConfig will reject it.
                using (StreamWriter writer = new StreamWriter(_pathToLocalConfig))
                {
                    serializer.Serialize(writer, localConfig);
                }

                // Validates the written file, not the object, so the result reflects what actually
                // landed on disk.
                return ValidateLocalConfigByScheme();
            }
            catch (Exception exception)
            {
                XmlValidationData.Add(XmlValidationMessage.MessageType.Error,
                    string.Format(StringDefinitions.WriteLocalConfig, exception.Message));
                return false;
            }
        }

        /// <summary>
        /// Returns unique path for local config
        /// </summary>
        public string GetPathToCurrentLocalConfig()
        {
            return _pathToLocalConfig;
        }

        /// <summary>
        /// Writes data to global configuration file.
        /// </summary>
        /// <param name="globalConfig">Global config to write</param>
        /// <returns>Indication of successful recording.</returns>
        public bool WriteGlobalConfig(IGlobalConfig globalConfig)
        {
            try
            {
                var serializer = new XmlSerializer(typeof(GlobalConfig));
                // Writes to the path set by Initialize; before Initialize this path is empty and
                // StreamWriter throws, which is reported as a write error.
                using (StreamWriter writer = new StreamWriter(_pathToGlobalConfig))
                {
                    serializer.Serialize(writer, globalConfig);
                }

                return ValidateGlobalConfigByScheme();
            }
            catch (Exception exception)
            {
                XmlValidationData.Add(XmlValidationMessage.MessageType.Error,
                    string.Format(StringDefinitions.WriteGlobalConfig, exception.Message));
                return false;
            }
        }

        /// <summary>
        /// Checks if xml config file is valid.
        /// </summary>
        private bool ValidateGlobalConfigByScheme()
        {
            var schemaName = Var.SchemeForGlobal;
            // Schemas are embedded resources, so the resource name must match the build's manifest
            // name or every validation fails.
            var resource = Assembly.GetExecutingAssembly().GetManifestResourceStream(schemaName);
            if (resource == null)
            {
                XmlValidationData.Add(XmlValidationMessage.MessageType.Error, StringDefinitions.GlobalScheme);
                return false;
            }

            string validationMessage;
            // Closing the reader also closes the resource stream it reads.
            using (var schemaReader = new XmlTextReader(resource))
            {
                if (
                    !GlobalConfigValidator.Validate(
                        _pathToGlobalConfig,
                        out validationMessage,
                        schemaReader))
                {
                    XmlValidationData.Add(XmlValidationMessage.MessageType.Error, validationMessage);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Checks if xml config file is valid.
        /// </summary>
        private bool ValidateLocalConfigByScheme()
        {
            var schemaName = Var.SchemeForLocal;
            // The local schema goes through the same validator as the global one; only the schema
            // stream differs.
            var resource = Assembly.GetExecutingAssembly().GetManifestResourceStream(schemaName);
            if (resource == null)
            {
                XmlValidationData.Add(XmlValidationMessage.MessageType.Error, StringDefinitions.LocalScheme);
                return false;
            }

            string validationMessage;
            // Closing the reader also closes the resource stream it reads.
            using (var schemaReader = new XmlTextReader(resource))
            {
                if (
                    !GlobalConfigValidator.Validate(
                        _pathToLocalConfig,
                        out validationMessage,
                        schemaReader))
                {
                    XmlValidationData.Add(XmlValidationMessage.MessageType.Error, validationMessage);
                    return false;
                }
            }

            return true;
        }
    }
}
