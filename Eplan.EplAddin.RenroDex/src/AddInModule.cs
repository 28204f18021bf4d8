/*
 * Add-in entry point that EPLAN loads. The constructor registers the Syncfusion licence, builds
 * the single menu item for the main action and passes it to RibbonManager. It also creates
 * handlers that create the ribbon on EPLAN main start and remove it on main end. OnRegister and
 * OnUnregister invoke those handlers directly, so the ribbon changes immediately. OnInit starts
 * the Cyvirex services, sets their display language from EPLAN's GUI language and initialises the
 * configuration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using Eplan.EplAddin.RenroDex.Ribbon;
using Eplan.EplApi.ApplicationFramework;
using Eplan.EplApi.Base;
using Cyvirex.Application;
using Cyvirex.Application.Framework;
using Cyvirex.Application.Localization;
using Syncfusion.Licensing;

namespace Eplan.EplAddin.RenroDex
{
    public class AddInModule : IEplAddIn
    {
        /// <summary>
        /// These static fields are copied from Var once, when the type is initialised.
        /// </summary>
        public static string Title = Var.Title;

        public static string ActionName = Var.ActionName;

        public static string RunChecksActionName = Var.RunChecksActionName;

        public static string QualityCheckName = Var.QualityCheckName;

        public static string MenuItemName = Var.MenuItemName;

        private static string AddonSetting = Var.AddonSettingPath;

        /// <summary>
        /// GetAddonPath throws when the setting is absent, which aborts construction. If it returns
        /// null, string concatenation leaves just Var.IconPath.
        /// </summary>
        public string RibbonIconPath = Path.Combine(GetAddonPath() + Var.IconPath);

        private readonly List<MenuItem> _menuData = new List<MenuItem>();

        public AddInModule()
        {
            SyncfusionLicenseProvider
                .RegisterLicense(Var.LicenseNr);

            _menuData.Add(new MenuItem(MenuItemName, ActionName, RibbonIconPath));

            RibbonManager.Init(Title, Var.RibbonGroupName, _menuData);
            //Ribbon Creation
            if (onMainStartHandler == null)
            {
                onMainStartHandler = new MainStartHandler();
            }

            if (onMainEndHandler == null)
            {
                onMainEndHandler = new MainEndHandler();
            }
        }

        private MainStartHandler onMainStartHandler;
        private MainEndHandler onMainEndHandler;
        
        /// <summary>
        /// Returns the directory part of the setting's first value, or null when the setting has no
        /// default values.
        /// </summary>
        private static string GetAddonPath()
        {
            var addonPathSetting = new Settings();
            if (!addonPathSetting.ExistSetting(AddonSetting))
            {
                throw new Exception(StringDefinitions
                    .EplanAddinSettingsPathDoesNotExist);
            }

            if (addonPathSetting.GetCountOfDefaultValues(AddonSetting) <= 0)
            {
                return null;
            }

            return Path.GetDirectoryName(addonPathSetting.GetStringSetting(AddonSetting, 0));
        }

        public bool OnRegister(ref bool bLoadOnStart)
        {
         
            // Asks EPLAN to load the add-in at every start.
            bLoadOnStart = true;
            if (onMainStartHandler != null)
            {
                // Called directly with a null parameter, so the ribbon is created at registration
                // without waiting for the main start event.
                onMainStartHandler.mainStartEventHandler_EplanEvent(null);
            }

            return true;
        }

        public bool OnUnregister()
        {
            if (onMainEndHandler != null)
            {
                onMainEndHandler.mainEndEventHandler_EplanEvent(null);
            }
            return true;
        }
        
        public bool OnInit()
        {   
            // Services must be started before the GetService calls below can resolve them.
            CyvirexServiceInitializer.StartServices();
            // The checks' texts are translated to the EPLAN user's GUI language, as Startup.Run does.
            ServiceProvider.GetService<ILocalizationManager>().CurrentUserDisplayLanguage = new ActionLauncher().GetEplanUserGuiLanguage();
            // The checks read the marking material subgroups from the global configuration.
            ServiceProvider.GetService<Cyvirex.Configuration.IConfigManager>().Initialize();
            //Ribbon Creation
            if (onMainStartHandler == null)
            {
                onMainStartHandler = new MainStartHandler();
            }

            //Ribbon Destroyer
            if (onMainEndHandler == null)
            {
                onMainEndHandler = new MainEndHandler();
            }
            return true;
        }
        public bool OnInitGui()
        {
            return true;
        }

        public bool OnExit()
        {
            return true;
        }
    }
}
