/*
 * Holds fixed names and labels for the add-in as static read-only strings.
 * CheckConfigurationFolder joins the folder and file names among them into paths.
 */
namespace Cyvirex.Application.Framework
{
	public static class Var
	{
		/// <summary>
		/// This is a directory level in every path CheckConfigurationFolder builds. Changing it
		/// moves where all configuration, log, translation and scheme files are looked for.
		/// </summary>
		public static readonly string EplanVersion = "2026.0";
		public static readonly string GlobalConfigName = "M-Print_PRO_eCAD_globalConfiguration.xml";
		public static readonly string LocalConfigName = "M-Print_PRO_eCAD_localConfiguration.xml";
		public static readonly string SchemeForGlobal = "Cyvirex.Configuration.schema1.xsd";
		public static readonly string SchemeForLocal = "Cyvirex.Configuration.schema0.xsd";
		/// <summary>
		/// The backslash inside this value means it adds two directory levels when passed to
		/// Path.Combine.
		/// </summary>
		public static readonly string CyvirexPublicFolder = @"Eplan\M-Print_PRO_eCAD";
		public static readonly string LogFilesFolder = "LogFiles";
		public static readonly string ConfigurationFilesFolder = "ConfigurationFiles";
		public static readonly string TranslationsFolder = "Translations";
		public static readonly string TranslationsFileName = "translations.xml";
		public static readonly string LogFileName = "M-Print_PRO_eCAD.log";
		public static readonly string QualityCheckFolder = "Schemes";
		public static readonly string QualityCheckFileName = "ISve.M-Print_PRO_eCAD_Exported.xml";
		/// <summary>
		/// GetPathToQualityCheckSchemeName uses this value as is for the last path segment, without
		/// a file extension.
		/// </summary>
		public static readonly string QualityCheckSchemeName = "M-Print_PRO_eCAD_Scheme";
		public static readonly string UserConfigsFolderName = "UsersData";
		public static readonly string RailDesignerAddonTitle = "Galvitec";
		public static readonly string RibbonGroupName = "M-Print® PRO_eCAD";
		public static readonly string AddonSettingPath = @"STATION.AF.ApiModules.M-Print® PRO_eCAD";
		public static readonly string LicenseNr = "YOUR_LICENSE_KEY";
		public static readonly string Title = "Galvitec";
		public static readonly string ActionName = "RenroDexAction";
		public static readonly string RunChecksActionName = "RunCyviRexCheckAction";
		public static readonly string QualityCheckName = "RenroDexQualityCheck";
		public static readonly string MenuItemName = "M-Print PRO Export";
		public static readonly string IconPath = @"\resources\MPrint_icon.svg";
	}
}
