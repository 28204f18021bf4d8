/*
 * Service contract for loading, saving and validating the local and global XML configs;
 * ConfigManager implements it.
 */
using Cyvirex.Application.Framework;
using Cyvirex.Configuration.XmlTreeStructure;

namespace Cyvirex.Configuration
{
    public interface IConfigManager : IService
    {
        /// <summary>
        /// Gets the configuration errors.
        /// </summary>
        /// <value>The configuration errors.</value>
        XmlValidationData GetConfigurationErrors { get; }

        bool IsGlobalConfigChanged { get; }

        /// <summary>
        /// In ConfigManager, the local config is read first because it supplies the folder of the
        /// global one; false means either read failed.
        /// </summary>
        bool Initialize();

        LocalConfig ReadLocalConfig();

        GlobalConfig ReadGlobalConfig();

        GlobalConfig GlobalConfig { get; }

        LocalConfig LocalConfig { get; }

        bool WriteGlobalConfig(Cyvirex.Configuration.IGlobalConfig globalConfig);

        bool WriteLocalConfig(LocalConfig localConfig);

        string GetPathToCurrentLocalConfig();

    }
}
