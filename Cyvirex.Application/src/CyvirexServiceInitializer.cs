/*
 * Registers the application's localization, notifier and configuration services with the service
 * provider, each built from the data folder in app.config, and lets the EPLAN add-in register
 * itself.
 */
using Eplan.EplApi.Base;
using Cyvirex.Application.Framework;
using Cyvirex.Application.Localization;
using Cyvirex.Common.Tools;
using Cyvirex.Configuration;

namespace Cyvirex.Application
{
    public class CyvirexServiceInitializer
    {
        public static void StartServices()
        {
            // Empty if app.config could not be read; the services are still created with that
            // value.
            var dataFolder = AppConfigurationUtils.GetDataFolderFromAppCfgFile();

            // Localization service
            ServiceProvider.RegisterService(typeof(ILocalizationManager), new LocalizationManager(dataFolder));

            // Notifier service
            ServiceProvider.RegisterService(typeof(INotifier), Notifier.Instance(dataFolder));

            // Configuration management service
            ServiceProvider.RegisterService(typeof(IConfigManager), new ConfigManager(dataFolder));


        }

        /// <summary>
        /// Stores the given instance under its interface type so other code can look it up.
        /// </summary>
        public static void AddEplanAddin(IEplanCyvirexAddIn eplanCyvirexAddIn)
        {
            ServiceProvider.RegisterService(typeof(IEplanCyvirexAddIn), eplanCyvirexAddIn);
        }
    }
}
