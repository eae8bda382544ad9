/*
 * Keeps a list of functional class names as FunctionalClass child elements under a
 * FunctionalClasses element, each item being just the element's text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
    class FunctionalClassCollection : SimpleCollectionBaseXML<string> 
    {
        XNamespace dns = NamespaceManager.defaultNamespace;
        internal FunctionalClassCollection(XElement parentElement)
            : base(parentElement, NamespaceManager.defaultNamespace + "FunctionalClasses", NamespaceManager.defaultNamespace + "FunctionalClass",
            f => f.Value)
        {
        }

        protected override string InsertItem(string item)
        {
            // Empty names are refused as well as null, and a name already present raises
            // ArgumentException, so stored names stay unique.
            if (string.IsNullOrEmpty(item)) throw new ArgumentNullException("item");
            if (Items.Contains(item)) throw new ArgumentException("The functional class \"" + item + "\" already exists");
            var newItem = new XElement(itemName, item);
            collectionRoot.Add(newItem);
            return itemBuilder(newItem);
        }

        /// <summary>
        /// Removes by value: every element whose text equals the name at index goes, which is one
        /// element while names are unique.
        /// </summary>
        protected override void RemoveItemAt(int index)
        {
            (from f in collectionRoot.Elements(itemName) where f.Value == this[index] select f).Remove();
        }
        
        protected override bool RemoveAnItem(string item)
        {
            // ToList snapshots the matches before they are detached.
            var removed = (from f in collectionRoot.Elements(itemName) where f.Value == item select f).ToList();
            if (removed.Any())
            {
                removed.Remove();
                return true;
            }
            return false;
        }
    }
}
