/*
 * Wraps one SupportedPackages XML element as a live view: Number and IdenticalPackageDefintions
 * read and write attributes on it, and PackageTypes exposes its PackageType children as strings.
 * Only the element and the collection object are held, so reads reflect the current XML and writes
 * change it at once.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using IXVIVEL;

namespace IXVIVEL.XdefML
{
	#region interface implementations
	/// <summary>
	/// Packaging of the device
	/// </summary>
	internal class SupportedPackages : ISupportedPackages
	{
		private XNamespace dns = NamespaceManager.defaultNamespace;

		private readonly XElement supportedPackagesElement;

		private ISimpleCollection<string> packageTypes;


		internal SupportedPackages(XElement supportedPackagesElement)
		{
			this.supportedPackagesElement = supportedPackagesElement;
			// The collection takes a parent plus the name of its root, so it gets the existing
			// element's parent and name rather than the element itself.
			packageTypes = new PackageTypesCollection(supportedPackagesElement.Parent, supportedPackagesElement.Name);
		}

		internal SupportedPackages()
		{
			supportedPackagesElement = new XElement(dns + "SupportedPackages");
			// A new element has no parent, so a VirtualParent element is built around it to fit
			// the collection's parent-and-name constructor.
			packageTypes = new PackageTypesCollection(new XElement("VirtualParent", supportedPackagesElement), supportedPackagesElement.Name);
		}

		/// <summary>
		/// Number of package types available
		/// </summary>
		public Int32? Number
		{
			get
			{
				return supportedPackagesElement.GetAttributeValue("Number").ToNullableVersion(Int32.Parse);
			}
			set
			{
				// Assigning null removes the attribute, since XElement.SetAttributeValue deletes
				// an attribute when given null.
				supportedPackagesElement.SetAttributeValue("Number", value);
			}
		}


		/// <summary>
		/// Flags whether or not all of the package types are identical
		/// </summary>
		public Boolean? IdenticalPackageDefintions
		{
			get
			{
				return supportedPackagesElement.GetAttributeValue("IdenticalPackageDefintions").ToNullableVersion(Boolean.Parse);
			}
			set
			{
				supportedPackagesElement.SetAttributeValue("IdenticalPackageDefintions", value);
			}
		}


		public ISimpleCollection<string> PackageTypes
		{
			get { return packageTypes; }
		}

        private class PackageTypesCollection : SimpleCollectionBaseXML<string>
        {
            internal PackageTypesCollection(XElement parent, XName collectionRoot)
                : base(parent, collectionRoot, NamespaceManager.defaultNamespace + "PackageType", e => e.Value, true)
            {
            }

            protected override string InsertItem(string item)
            {
                // Null, empty and duplicate package types are refused, so each text is added at
                // most once.
                if (string.IsNullOrEmpty(item)) throw new NullReferenceException("item - should specify a package type");

                if (this.Contains(item)) throw new ArgumentException(string.Format("A package type of {0} already exists", item));

                XElement itemXml = new XElement(itemName, item);
                collectionRoot.Add(itemXml);
                return itemXml.Value;
            }

            protected override void RemoveItemAt(int index)
            {
                var packageType = this[index];
                // The text is read before removal, then every PackageType element with that text
                // goes, normally just one.
                collectionRoot.Elements(itemName).Where(i => i.Value == packageType).Remove();
            }

            protected override bool RemoveAnItem(string item)
            {
                // ToList runs the query once so Any and Remove act on the same matches.
                var elementsToRemove = collectionRoot.Elements(itemName).Where(i => i.Value == item).ToList();
                if(elementsToRemove.Any())
                {
                    elementsToRemove.Remove();
                    return true;
                }

                //package type is not in xml
                return false;
            }
        }
    }
	#endregion interface implementations
}
