/*
 * Models the relation hierarchy of the global config as a tree that XmlSerializer reads and
 * writes. ListOfRelations is the root and holds a mixed, ordered list of XmlGroup and XmlRelation
 * items, and each group nests the same kind of list. Equality runs down the tree item by item in
 * order, and ConfigManager.ReadGlobalConfig uses it to tell whether a freshly read config differs
 * from the previous one. GetAllXmlRelations flattens the tree into its relations in document
 * order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cyvirex.Configuration.XmlTreeStructure
{
    /// <summary>
    /// Base Xml item.
    /// </summary>
    [XmlInclude(typeof(XmlGroup))]
    [XmlInclude(typeof(XmlRelation))]
    public abstract class XmlBaseItem
    {
    }


    /// <summary>
    /// XmlGroup element.
    /// </summary>
    [XmlRoot(ElementName = "Group")]
    public class XmlGroup : XmlBaseItem
    {
        /// <summary>
        /// XmlSerializer picks the element name from each item's runtime type, so relations and
        /// groups are written as Relation and Group elements interleaved in one list and read back
        /// in the same order; order matters because Equals compares items by index.
        /// </summary>
        [XmlElement(typeof(XmlRelation), ElementName = "Relation")]
        [XmlElement(typeof(XmlGroup), ElementName = "Group")]
        public List<XmlBaseItem> Items { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        public XmlGroup()
        {
            Items = new List<XmlBaseItem>();
        }

        public XmlGroup(string name)
        {
            Items = new List<XmlBaseItem>();
            Name = name;
        }

        /// <summary>
        /// Two groups match when names are equal, item counts are equal and each pair of items at
        /// the same index matches through CheckObjects; any non-group argument, including null,
        /// gives false. Example: groups A{r1, r2} and A{r2, r1} differ because r1 is compared with
        /// r2.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is XmlGroup)
            {
                var objAsGroup = obj as XmlGroup;
                if(!objAsGroup.Name.Equals(Name))
                {
                    return false;
                }

                if (objAsGroup.Items.Count != Items.Count)
                {
                    return false;
                }

                for (int i = 0; i < Items.Count; i++)
                {
                    if (!CheckObjects(objAsGroup.Items[i],Items[i]))
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Recursive comparison of two items: differing runtime types fail at once, groups are
        /// compared by name, then count, then child by child, and relations defer to
        /// XmlRelation.Equals; any other subclass passes once the types match.
        /// </summary>
        private bool CheckObjects(XmlBaseItem root1, XmlBaseItem root2)
        {
            if (root1.GetType() != root2.GetType())
            {
                return false;
            }

            if (root1 is XmlGroup)
            {
                var root1AsGroup = root1 as XmlGroup;
                var root2AsGroup = root2 as XmlGroup;
                if (root1AsGroup.Name != root2AsGroup.Name)
                {
                    return false;
                }

                if (root1AsGroup.Items.Count != root2AsGroup.Items.Count)
                {
                    return false;
                }

                for (int i = 0; i < root1AsGroup.Items.Count; i++)
                {
                    if (!CheckObjects(root1AsGroup.Items[i], root2AsGroup.Items[i]))
                    {
                        return false;
                    }
                }
            }
            else if (root1 is XmlRelation)
            {
                var root1AsRelation = root1 as XmlRelation;
                var root2AsRelation = root2 as XmlRelation;
                if (!root1AsRelation.Equals(root2AsRelation))
                {
                    return false;
                }
            }

            return true;
        }
    }

    /// <summary>
    /// Holds relations and groups as two separate lists, each serialized as repeated elements named
    /// after its property, so unlike ListOfRelations it keeps no ordering between relations and
    /// groups.
    /// </summary>
    [Serializable]
    public class Item
    { 
        [XmlElement]
        public List<XmlRelation> Relations { get; set; }

        [XmlElement]
        public List<XmlGroup> Groups { get; set; }

        public Item()
        {
            Relations = new List<XmlRelation>();
            Groups = new List<XmlGroup>();
        }
    }


    /// <summary>
    /// Хранит иерархию групп с отношениями.
    /// </summary>
    [Serializable]
    public class ListOfRelations
    {
        [XmlElement(typeof(XmlRelation), ElementName = "Relation")]
        [XmlElement(typeof(XmlGroup), ElementName = "Group")]
        public List<XmlBaseItem> Items { get; set; }

        public ListOfRelations()
        {
            Items = new List<XmlBaseItem>();
        }

        /// <summary>
        /// Top-level comparison: counts must match, then each index must hold the same runtime type
        /// and an equal item, with groups compared through XmlGroup.Equals and relations through
        /// XmlRelation.Equals. ConfigManager.ReadGlobalConfig marks the global config as changed
        /// when this returns false. Example: [Group A, Relation r] against [Relation r, Group A]
        /// fails at index 0 on type.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ListOfRelations)
            {
                var objAsListOfRelations = obj as ListOfRelations;
                if (objAsListOfRelations.Items.Count != Items.Count)
                {
                    return false;
                }

                for (int i = 0; i < Items.Count; i++)
                {
                    // Checking the type first means the casts in either branch below both yield
                    // non-null objects.
                    if (objAsListOfRelations.Items[i].GetType() != Items[i].GetType())
                    {
                        return false;
                    }

                    if (objAsListOfRelations.Items[i] is XmlGroup)
                    {
                        var objectAsXmlGroup = objAsListOfRelations.Items[i] as XmlGroup;
                        var xmlGroup = Items[i] as XmlGroup;
                        if(!objectAsXmlGroup.Equals(xmlGroup))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        var objectAsXmlRelation = objAsListOfRelations.Items[i] as XmlRelation;
                        var xmlRelation = Items[i] as XmlRelation;
                        if (!objectAsXmlRelation.Equals(xmlRelation))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Возвращает из группы XMl в виде List  [XmlRelation].
        /// </summary>
        /// <returns>The all xml relations.</returns>
        public List<XmlRelation> GetAllXmlRelations()
        {
            // Flattens depth-first in document order. Example: [Group A{r1, Group B{r2}}, r3]
            // yields [r1, r2, r3]; an empty root yields an empty list.
            var list = new List<XmlRelation>();

            foreach (var item in Items)
            {
                list.AddRange(ProcessXmlItems(item));
            }

            return list;
        }

        /// <summary>
        /// Returns all XML relations.
        /// </summary>
        private List<XmlRelation> ProcessXmlItems(XmlBaseItem rootItem)
        {
            // A relation is a leaf and returns itself; anything else is treated as a group and its
            // children are processed recursively, each call building its own list that the caller
            // appends.
            var list = new List<XmlRelation>();
            if (rootItem is XmlRelation)
            {
                list.Add((XmlRelation)rootItem);
            }
            else
            {
                var xmlGroup = rootItem as XmlGroup;
                foreach (var item in xmlGroup.Items)
                {
                    list.AddRange(ProcessXmlItems(item));
                } 
            }
            return list;
        }
    }

    /// <summary>
    /// XmlRelation element.
    /// </summary>
    [XmlRoot(ElementName = "Relation")]
    public class XmlRelation : XmlBaseItem, Cyvirex.Model.IRelationItem
    {
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Cyvirex.Configuration.XmlTreeStructure.XmlRelation"/> relation is selected for work.
        /// </summary>
        /// <value><c>true</c> if this <see cref="Cyvirex.Configuration.XmlTreeStructure.XmlRelation"/> relation is selected; otherwise, <c>false</c>.</value>
        public bool IsChecked { get; set; }

        /// <summary>
        /// Gets or sets the name of the relation.
        /// </summary>
        /// <value>The name of the relation.</value>
        public string RelationName { get; set; }

        /// <summary>
        /// Gets or sets the eplan scheme.
        /// </summary>
        /// <value>The EPLAN scheme.</value>
        public string EplanScheme { get; set; }

        /// <summary>
        /// Gets or sets the import script.
        /// </summary>
        /// <value>The import script.</value>
        public string ImportScript { get; set; }

        public string Language { get; set; }

        /// <summary>
        /// The parameterless constructor lets XmlSerializer create relations while reading; the
        /// properties are then filled from the element's child elements.
        /// </summary>
        public XmlRelation()
        {
        }

        public XmlRelation(string relationName, bool isSelected, string eplanScheme, string importScript, string lang)
        {
            IsChecked = isSelected;
            RelationName = relationName;
            EplanScheme = eplanScheme;
            ImportScript = importScript;
            Language = lang;
        }

        /// <summary>
        /// Relations match when RelationName, ImportScript and EplanScheme are equal as strings and
        /// IsChecked is equal, so toggling the checked flag alone makes ListOfRelations.Equals
        /// report a change; a non-relation argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is XmlRelation)
            {
                var objRelation = obj as XmlRelation;
                if (objRelation.RelationName.Equals(RelationName) &&
                    objRelation.ImportScript.Equals(ImportScript) &&
                    objRelation.EplanScheme.Equals(EplanScheme) &&
                    objRelation.IsChecked == IsChecked)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
