/*
 * Keeps a list of mechanical class names as Class text elements under a MechanicalClassesSupported
 * element, reading and writing the XML directly so the tree and the list stay in step. The base is
 * given both element names and a builder that turns each Class element into its text. These
 * overrides add an item, remove by position and remove by value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
    class MechanicalClassesSupportedCollection : SimpleCollectionBaseXML<System.String>, ISimpleCollection<string>
    {
        XNamespace dns = NamespaceManager.defaultNamespace;

        internal MechanicalClassesSupportedCollection(XElement parentElement)
            : base(parentElement, NamespaceManager.defaultNamespace + "MechanicalClassesSupported", NamespaceManager.defaultNamespace + "Class", e => e.Value)
        {
        }

        protected override string InsertItem(string item)
        {
            // Empty strings are refused as well as null, and both throw ArgumentNullException.
            if (string.IsNullOrEmpty(item)) throw new ArgumentNullException("item");
            // Duplicates are refused so each name sits in one Class element, which lets both
            // removals match on text alone.
            if (this.Items.Contains(item)) throw new ArgumentException(string.Format("The mechanical class {0} already exists in the collection", item));
            XElement newItem = new XElement(dns + "Class", item);
            collectionRoot.Add(newItem);
            return itemBuilder(newItem);
        }

        protected override void RemoveItemAt(int index)
        {
            string mechanicalClass = base[index];
            collectionRoot.Elements(dns + "Class").Where(e => e.Value == mechanicalClass).Remove();
        }

        protected override bool RemoveAnItem(System.String item)
        {
            List<XElement> mechanicalClassElements = collectionRoot.Elements(dns + "Class").Where(mc => mc.Value == item).ToList();
            if (mechanicalClassElements.Any())
            {
                mechanicalClassElements.Remove();
                return true;
            }
            else
                return false;
        }
    }
}
