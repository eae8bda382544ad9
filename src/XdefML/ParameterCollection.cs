/*
 * Stores parameter definitions as Parameter elements under a Parameters element, both in the xidML
 * namespace, and leaves the XML work of adding and removing each entry to the parameter objects
 * themselves.
 */
using System;
using System.Xml.Linq;
namespace IXVIVEL.XdefML
{
    class ParameterCollection : SimpleCollectionBaseXML<IParameter>, IParameterCollection, IConfigurationCollection
    {
        XNamespace xidns = NamespaceManager.xidMLNamespace;
        XNamespace dns = NamespaceManager.defaultNamespace;
    
        internal ParameterCollection(XElement parentElement)
        : base(parentElement, NamespaceManager.xidMLNamespace + "Parameters",
            NamespaceManager.xidMLNamespace + "Parameter", XdefMLPartBuilder.BuildParameter)
        {
        }

        protected override IParameter InsertItem(IParameter item)
        {
            // All parameters must have a VendorName element.
            // Check to see that there is not already a parameter with the same VendorName.
            if (item.VendorName != null)
            {
                // A parameter whose VendorName matches any existing one per
                // HelperFunctions.IsEqualTo is refused; the message shows "-" when the existing
                // name has no BaseName.
                foreach (var existingItem in this)
                {
                    if (
                        HelperFunctions.IsEqualTo(existingItem.VendorName,
                            item.VendorName)) throw new ArgumentException("The parameter definition \"" + (existingItem.VendorName.BaseName == null ? "-" : existingItem.VendorName.BaseName) + "\" already exists");
                }
                // WrapAndAppendXElement appends the item's element to the collection root, and its
                // result is what InsertItem returns.
                return item.WrapAndAppendXElement(collectionRoot);
            }
            else
            {

                throw new ArgumentException("A Parameter Vendor Name definition must be specified");
            }
        }
        protected override void RemoveItemAt(int index)
        {
            // Removal by index looks up the item first and then lets it remove itself from the
            // XML.
            this[index].RemoveParameterFromXml(collectionRoot);
        }

        protected override bool RemoveAnItem(IParameter item)
        {
              return item.RemoveParameterFromXml(collectionRoot);
        }
    }
}
