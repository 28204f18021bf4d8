using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cyvirex.Configuration.XmlTreeStructure;

namespace Cyvirex.Configuration
{
    /// <summary>
    /// Хранит глобальную конфигурацию: пути к папкам, подгруппы маркировочных материалов и иерархию отношений.
    /// </summary>
    [Serializable]
    public class GlobalConfig : IGlobalConfig
    {
        public string PathToSchemesFolder { get; set; }

        public string PathToScriptsFolder { get; set; }
        
        /// <summary>
        /// Путь к папке для сохранения файла
        /// </summary>
        public string PathForSaveExportFile { get; set; }

        /// <summary>
        /// Путь к папке с файлмаи експорта MPrintPro
        /// </summary>
        public string PathToMPrintProExport { get; set; }

        /// <summary>
        /// Null entries are kept as nil SubgroupName elements instead of being dropped, so
        /// positions in the list survive a round trip.
        /// </summary>
        [XmlArray(ElementName = "MarkingMaterialSubgroups", IsNullable = true)]
        [XmlArrayItem(ElementName = "SubgroupName", IsNullable = true)]
        public List<int?> MarkingMaterialSubgroups { get; set; }

        /// <summary>
        /// Compared against the previous read to set IsGlobalConfigChanged; must not be null in a
        /// file that is read.
        /// </summary>
        public ListOfRelations ListOfRelations { get; set; }
    }
}
