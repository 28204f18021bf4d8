/*
 * Builds absolute paths to the add-in's local configuration, log, translation and quality-check
 * scheme files. Each public method joins a base folder with the same chain of segments from Var:
 * the public folder, the version, then a folder and file name for that kind of file. The
 * configuration, log and translation paths use a caller-supplied folder if it exists. Otherwise
 * they fall back to a shared base folder, which the scheme paths always use.
 * GetCommonApplicationDataFolder chooses that shared folder from the Windows version.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Cyvirex.Application.Framework
{
    public static class CheckConfigurationFolder
    {
        [DllImport("shell32.dll", EntryPoint = "SHGetFolderPath")]
        private static extern int SHGetFolderPath(IntPtr hwndOwner,
            int nFolder,
            IntPtr hToken,
            UInt32 dwFlags,
            [Out] StringBuilder pszPath);

        /// <summary>
        /// Falls back to the shared base folder when the argument is null, empty or names no
        /// existing directory. No directory below the base is checked or created. Example: an
        /// existing "D:\Data" yields D:\Data, then the two levels in CyvirexPublicFolder, the
        /// version folder, ConfigurationFiles and the local configuration file name.
        /// </summary>
        public static string GetPathToLocalConfig(string appUserDataFolder)
        {
            if (string.IsNullOrEmpty(appUserDataFolder) || !Directory.Exists(appUserDataFolder))
            {
                return Path.Combine(
                    GetCommonApplicationDataFolder(),
                    Var.CyvirexPublicFolder, Var.EplanVersion, Var.ConfigurationFilesFolder, Var.LocalConfigName);
            }

            return Path.Combine(
                appUserDataFolder,
                Var.CyvirexPublicFolder, Var.EplanVersion, Var.ConfigurationFilesFolder, Var.LocalConfigName);
        }

        /// <summary>
        /// Returns a path that ends in the bare scheme name with no extension, and always starts
        /// from the shared folder rather than any per-user one.
        /// </summary>
        public static string GetPathToQualityCheckSchemeName()
        {
            return Path.Combine(
                GetCommonApplicationDataFolder(),
                Var.CyvirexPublicFolder, Var.EplanVersion, Var.QualityCheckFolder, Var.QualityCheckSchemeName);
        }

        public static string GetPathToQualityCheckSchemeFile()
        {
            return Path.Combine(
                GetCommonApplicationDataFolder(),
                Var.CyvirexPublicFolder, Var.EplanVersion, Var.QualityCheckFolder, Var.QualityCheckFileName);
        }
        
        public static string GetPathToQualityCheckSchemeDirectory()
        {
            return Path.Combine(
                GetCommonApplicationDataFolder(),
                Var.CyvirexPublicFolder, Var.EplanVersion, Var.QualityCheckFolder);
        }

        /// <summary>
        /// Uses the same fallback rule as GetPathToLocalConfig, but ends in LogFiles and the log
        /// file name.
        /// </summary>
        public static string GetPathToLogFile(string appUserDataFolder)
        {
            if (string.IsNullOrEmpty(appUserDataFolder) || !Directory.Exists(appUserDataFolder))
            {
                return Path.Combine(
                    GetCommonApplicationDataFolder(),
                    Var.CyvirexPublicFolder, Var.EplanVersion, Var.LogFilesFolder, Var.LogFileName);
            }

            return Path.Combine(
                appUserDataFolder,
                Var.CyvirexPublicFolder, Var.EplanVersion, Var.LogFilesFolder, Var.LogFileName);
        }

        public static string GetPathToTranslationsFile(string appUserDataFolder)
        {
            if (string.IsNullOrEmpty(appUserDataFolder) || !Directory.Exists(appUserDataFolder))
            {
                return Path.Combine(
                    GetCommonApplicationDataFolder(),
                    Var.CyvirexPublicFolder, Var.EplanVersion, Var.TranslationsFolder, Var.TranslationsFileName);
            }

            return Path.Combine(
                appUserDataFolder,
                Var.CyvirexPublicFolder, Var.EplanVersion, Var.TranslationsFolder, Var.TranslationsFileName);
        }
        
        /// <summary>
        /// Version 5.x with a minor part above 0 uses the CommonApplicationData special folder, and
        /// 6.x and 10.x use the parent of the shared documents folder. Every other version,
        /// including 5.0, falls through to CommonApplicationData. Example: version 6.1 takes the
        /// third branch.
        /// </summary>
        private static string GetCommonApplicationDataFolder()
        {
            string result;
            int majorPart = Environment.OSVersion.Version.Major;
            int minorPart = Environment.OSVersion.Version.Minor;

            if (majorPart == 5 && minorPart > 0)
            {
                result = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            }
            else if (majorPart == 6 && minorPart == 0)
            {
                result = GetCommonDocumentsParent();
            }
            else if (majorPart == 6 && minorPart > 0)
            {
                result = GetCommonDocumentsParent();
            }
            else if (majorPart == 10 && minorPart >= 0)
            {
                result = GetCommonDocumentsParent();
            }
            else
            {
                result = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            }

            return result;
        }

        private static string GetCommonDocumentsFolder()
        {
            int CSIDL_COMMON_DOCUMENTS = 0x002e;
            // A 260-character buffer is the MAX_PATH size that SHGetFolderPath writes into. Flags
            // 0 asks for the folder's current path rather than its default path.
            var result = new StringBuilder(260);
            SHGetFolderPath(IntPtr.Zero, CSIDL_COMMON_DOCUMENTS, IntPtr.Zero, 0, result);

            return result.ToString();
        }

        private static string GetCommonDocumentsParent()
        {
            string commonDocuments = GetCommonDocumentsFolder();
            var commonDocumentParent = Directory.GetParent(commonDocuments);
            // GetParent returns null for a root directory. The empty string returned then makes
            // Path.Combine in the callers produce a path relative to the working directory.
            if (commonDocumentParent != null)
            {
                return commonDocumentParent.FullName;
            }

            return "";
        }
    }
}
