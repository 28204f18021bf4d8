/*
 * Declares the export modes and a holder pairing one mode with a quality-checks flag.
 */
namespace Cyvirex.Configuration
{
    public enum ExportOptions
    {
        PrintExportFile,
        OpenExportFile,
        SaveExportFile
    }

    public class SettingOptions
    {

        public ExportOptions ExportOptions;

        public bool QualityChecks;
    }
}
