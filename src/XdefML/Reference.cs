/*
 * Represents a Reference constraint: a required Category attribute plus a list of ReferenceType
 * text elements managed through the shared collection base. The conditional-setting properties are
 * forwarded to a ValueCoreConstraintsBase over the same Reference element.
 */
using IXVIVEL.Common.DataTypes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
    class Reference : SimpleCollectionBaseXML<System.String>, IReference
    {
        private readonly IValueCoreConstraints valueCoreConstraints;
        /// <summary>
        /// Wraps a new Reference element, which already carries its Category, inside an outer
        /// VirtualParent element so that the element-based constructor can find it as a child.
        /// </summary>
        internal Reference(ReferenceCategory category) : this(new XElement("VirtualParent", new XElement(NamespaceManager.defaultNamespace + "Reference", new XAttribute("Category", category.ToString("g"))))) { }

        XNamespace dns = NamespaceManager.defaultNamespace;
        internal Reference(XElement parentElement)
            : base(parentElement, NamespaceManager.defaultNamespace + "Reference", NamespaceManager.defaultNamespace + "ReferenceType", e => e.Value, true)
        {
            // Falls back to the Reference child of the given parent when the base left the
            // collection root unset.
            if (collectionRoot == null) collectionRoot = parentElement.Element(dns + "Reference");

            // A Reference with no Category attribute is rejected when loaded.
            if (collectionRoot.GetAttributeValue("Category") == null) throw new MandatoryElementNotSpecifiedException("A category must be specified for a reference constraint");

            valueCoreConstraints = new ValueCoreConstraintsBase(collectionRoot);
        }

        public ReferenceCategory Category
        {
            get
            {
                // Enum.Parse here is case-sensitive and throws ArgumentException for text that
                // names no ReferenceCategory member. The setter writes the member name, so values
                // it writes read back unchanged.
                return (ReferenceCategory)Enum.Parse(typeof(ReferenceCategory), collectionRoot.GetAttributeValue("Category"));
            }
            set
            {
                collectionRoot.SetAttributeValue("Category", value.ToString("g"));
            }
        }

        public string ConditionalSettingName
        {
            get
            {
                return valueCoreConstraints.ConditionalSettingName;
            }
            set
            {
                valueCoreConstraints.ConditionalSettingName = value;
            }
        }

        public string ConditionalSettingValue
        {
            get
            {
                return valueCoreConstraints.ConditionalSettingValue;
            }
            set
            {
                valueCoreConstraints.ConditionalSettingValue = value;
            }
        }

        protected override string InsertItem(string item)
        {
            // Null or empty names are refused, and so are names already listed, so each
            // ReferenceType text appears once.
            if (string.IsNullOrEmpty(item)) throw new ArgumentNullException("item");
            if (this.Items.Contains(item)) throw new ArgumentException(string.Format("The referene type {0} already exists in the collection", item));
            XElement newItem = new XElement(itemName, item);
            collectionRoot.Add(newItem);
            return itemBuilder(newItem);
        }

        protected override void RemoveItemAt(int index)
        {
            string referenceTypeString = base[index];
            // Removes every ReferenceType element whose text equals the item at the index.
            collectionRoot.Elements(itemName).Where(e => e.Value == referenceTypeString).Remove();
        }

        protected override bool RemoveAnItem(System.String item)
        {
            List<XElement> referenceTypeElements = collectionRoot.Elements(itemName).Where(e => e.Value == item).ToList();
            if (referenceTypeElements.Any())
            {
                referenceTypeElements.Remove();
                return true;
            }
            else
                return false;
        }
    }
}
