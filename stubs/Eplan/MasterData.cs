// Stand-in for the EPLAN API's MasterData namespace (EPLAN is a CAD system, not rebuilt here):
// the parts database, held in memory and filled by the host.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eplan.EplApi.MasterData
{
    public class MDPartsDatabaseItem
    {
        public static class Enums
        {
            public enum Type
            {
                Part,
                AccessoryList,
                AccessoryListReference
            }

            public enum ProductGroup
            {
                Undefined,
                Electrical,
                Accessories
            }
        }
    }

    /// <summary>
    /// A property value of a part, as text.
    /// </summary>
    public class MDPropertyValue
    {
        private readonly string _value;

        public MDPropertyValue(string value)
        {
            _value = value;
        }

        public static implicit operator MDPropertyValue(string value) => new MDPropertyValue(value);

        public int ToInt() => int.Parse(_value);

        public override string ToString() => _value;
    }

    public class MDPartsDatabaseItemPropertyList : IDisposable
    {
        public MDPropertyValue ARTICLE_PARTNR { get; set; }
        public MDPropertyValue ARTICLE_PRODUCTSUBGROUP { get; set; }

        public void Dispose()
        {
        }
    }

    public class MDAccessoryListPosition
    {
        public string PartNr { get; set; }
    }

    public class MDAccessoryList
    {
        public MDAccessoryListPosition[] AccessoryListPositions { get; set; } = new MDAccessoryListPosition[0];
    }

    /// <summary>
    /// An accessory position of a part: an accessory list naming a part number (Name), or a
    /// reference to an accessory list with positions.
    /// </summary>
    public class MDAccessoryPosition
    {
        public MDPartsDatabaseItem.Enums.Type Type { get; set; }
        public string Name { get; set; }
        public MDAccessoryList AccessoryList { get; set; }
    }

    public class MDPart : MDPartsDatabaseItem
    {
        public string PartNr { get; set; }
        public string VariantNr { get; set; } = string.Empty;
        public Enums.ProductGroup ProductGroup { get; set; }
        public MDPartsDatabaseItemPropertyList Properties { get; } = new MDPartsDatabaseItemPropertyList();
        public MDAccessoryPosition[] AccessoryPositions { get; set; } = new MDAccessoryPosition[0];
    }

    public class MDConnectionPointInfo
    {
    }

    public class MDPartsDatabase
    {
        private readonly List<MDPart> _parts;

        internal MDPartsDatabase(List<MDPart> parts)
        {
            _parts = parts;
            IsOpen = true;
        }

        public bool IsOpen { get; private set; }

        public MDPart GetPart(string partNr, string variantNr)
        {
            return _parts.FirstOrDefault(p => p.PartNr == partNr && p.VariantNr == (variantNr ?? string.Empty));
        }

        public MDPart GetPart(string partNr)
        {
            return _parts.FirstOrDefault(p => p.PartNr == partNr);
        }

        public MDPart[] GetParts(MDPartsDatabaseItemPropertyList properties)
        {
            return _parts.Where(p => p.PartNr == properties.ARTICLE_PARTNR?.ToString()).ToArray();
        }

        public void Close()
        {
            IsOpen = false;
        }
    }

    public class MDPartsManagement
    {
        /// <summary>
        /// The parts the host filled in.
        /// </summary>
        public static readonly List<MDPart> Parts = new List<MDPart>();

        public MDPartsDatabase OpenDatabase()
        {
            return new MDPartsDatabase(Parts);
        }
    }
}
