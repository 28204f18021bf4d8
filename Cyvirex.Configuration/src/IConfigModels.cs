using System.Collections.Generic;
using Cyvirex.Configuration.XmlTreeStructure;
using Cyvirex.Model;

namespace Cyvirex.Configuration
{
    public interface ILocalConfig
    {
        /// <summary>
        /// Gets or sets the path to the Xml-file with the global configuration file.
        /// </summary>
        string PathToGlobalConfig { get; set; }

        /// <summary>
        /// Gets or sets the path to the executable file of the external application MPrintPro.
        /// </summary>
        string PathToMPrintPro { get; set; }

        int HeightOfDialog { get; set; }

        int WidthOfDialog { get; set; }

        PositionOfDialog PositionOfDialog { get; set; }


        /// <summary>
        /// Stored by enum name in the XML, so member names are part of the file format.
        /// </summary>
        ExportOptions LastUsedExportMode { get; set; }

        bool QualityChecks { get; set; }

        bool MultipleExport { get; set; }
    }


    public interface IGlobalConfig
    {
        ListOfRelations ListOfRelations { get; set; }
        string PathToMPrintProExport { get; set; }
        string PathForSaveExportFile { get; set; }

        string PathToSchemesFolder { get; set; }

        string PathToScriptsFolder { get; set; }
        /// <summary>
        /// Entries may be null; they are serialized as nil elements.
        /// </summary>
        List<int?> MarkingMaterialSubgroups { get; set; }
    }
}

namespace Cyvirex.Model
{
    /// <summary>
    /// Contains a property of a set MPrintPro
    /// </summary>
    public interface IRelationItem
    {
        string RelationName { get; set; }
        string EplanScheme { get; set; }
        string ImportScript { get; set; }
        string Language { get; set; }
        bool IsChecked { get; set; }
    }
}
