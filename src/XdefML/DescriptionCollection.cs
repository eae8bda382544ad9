/*
 * Stores descriptions as Description elements under a Descriptions root, one per language, and
 * looks them up by language id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
	class DescriptionCollection : SimpleCollectionBaseXML<IDescription>, IDescriptionCollection
	{
		XNamespace dns = NamespaceManager.defaultNamespace;

		internal DescriptionCollection(XElement parentElement) : base(parentElement, NamespaceManager.defaultNamespace + "Descriptions", NamespaceManager.defaultNamespace + "Description", XdefMLPartBuilder.BuildDescription)
		{ }

		public string GetDescription(string languageId)
		{
			// First throws InvalidOperationException when no description has that language; the
			// indexer below behaves the same way.
			return this.Where(l => l.LanguageId == languageId).Select(l => l.Content).First();
		}

		public string this[string languageId]
		{
			get { return this.Where(l => l.LanguageId == languageId).Select(l => l.Content).First(); }
		}

		protected override IDescription InsertItem(IDescription item)
		{
			// Language ids act as keys: adding a second "en" description throws ArgumentException.
			if (this.Any(d => d.LanguageId == item.LanguageId))
			{
				throw new ArgumentException("A description for the language "+item.LanguageId+" already exists");
			}
			XElement toAdd = new XElement(dns + "Description", XElementExtensions.CreateElement<string, XAttribute>(item.LanguageId, l => new XAttribute("Language", l), true, "Language"), item.Content);
			// AddFirst places the newest description at the front of the root.
			collectionRoot.AddFirst(toAdd);
			return itemBuilder(toAdd);
		}

		protected override void RemoveItemAt(int index)
		{
			collectionRoot.Elements(dns + "Description").Where(d => d.GetAttributeValue("Language") == this[index].LanguageId).Remove();
		}

		protected override bool RemoveAnItem(IDescription item)
		{
            // Every element with the item's language is removed, and the method returns true when
            // at least one matched.
            List<XElement> descriptionsToRemove = collectionRoot.Elements(itemName).Where(d => d.GetAttributeValue("Language") == item.LanguageId).ToList();
            if (descriptionsToRemove.Any())
            {
                descriptionsToRemove.Remove();
                return true;
            }
            else
                return false;
		}
	}
}
