using System;
using System.Xml.Serialization;

namespace Cyvirex.Configuration
{
    /// <summary>
    /// Stores path to the Xml-file with configurations.
    /// </summary>
    [Serializable]
    public class LocalConfig : ILocalConfig
    {
        public string PathToGlobalConfig { get; set; }

        public string PathToMPrintPro { get; set; }

        private bool _multipleExport;

        public bool MultipleExport
        {
            get { return _multipleExport; }
            set { _multipleExport = value; MultipleExportSpecified = true; }
        }

        /// <summary>
        /// XmlSerializer convention: when false, MultipleExport is treated as absent and not
        /// written; setting MultipleExport, or reading a file that has the element, sets it.
        /// </summary>
        [XmlIgnore]
        public bool MultipleExportSpecified { get; set; }


        public ExportOptions LastUsedExportMode { get; set; }

        public bool QualityChecks { get; set; }


        /// <summary>
        /// Zero when the element is missing from the file, so callers must treat zero as no saved
        /// size.
        /// </summary>
        [XmlElement("HeightOfDialog", IsNullable = false)]
        public int HeightOfDialog { get; set; }

        [XmlElement("WidthOfDialog", IsNullable = false)]
        public int WidthOfDialog { get; set; }
        
        [XmlElement("PositionOfDialog", IsNullable = false)]
        public PositionOfDialog PositionOfDialog { get; set; }

        /// <summary>
        /// Ensures PositionOfDialog is never null even when the file has no position element.
        /// </summary>
        public LocalConfig()
        {
            PositionOfDialog = new PositionOfDialog();
        }
    }

    /// <summary>
    /// PositionOfDialog
    /// </summary>
    [Serializable]
    public class PositionOfDialog
    {
        [XmlElement("X", IsNullable = false)]
        public int X { get; set; }

        [XmlElement("Y", IsNullable = false)]
        public int Y { get; set; }


        public PositionOfDialog(int x, int y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Required by XmlSerializer, which needs a public parameterless constructor.
        /// </summary>
        public PositionOfDialog()
        {

        }

    }
}
