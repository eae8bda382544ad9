/*
 * Stores enumerations under an Enumerations root, using the BinaryValue attribute as the key for
 * duplicate checks and removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
	class EnumerationCollection : SimpleCollectionBaseXML<IEnumeration>, IEnumerationCollection
	{
		XNamespace dns = NamespaceManager.defaultNamespace;
		XNamespace xidns = NamespaceManager.xidMLNamespace;

		internal EnumerationCollection(XElement parentElement)
			: base(parentElement, NamespaceManager.xidMLNamespace+"Enumerations", NamespaceManager.xidMLNamespace+"Enumeration",
			XdefMLPartBuilder.BuildEnumeration)
		{

		}

		protected override IEnumeration InsertItem(IEnumeration item)
		{
			// Duplicate binary values are rejected: with "01" present, adding another "01" throws
			// ArgumentException.
			if (collectionRoot.Elements(itemName).Any(e => e.Attributes("BinaryValue").Any(b => b.Value == item.BinaryValue)))
				throw new ArgumentException(string.Format("An enumeration of value {0} already exist", item.BinaryValue));
			XElement toAdd = new XElement(itemName, XElementExtensions.CreateElement<string, XAttribute>(item.BinaryValue, b => new XAttribute("BinaryValue", b), true, "BinaryValue"));
			collectionRoot.Add(toAdd);
			// The new element holds only BinaryValue at first. The item's descriptions are then
			// copied one by one through the new wrapper's Descriptions, so the description
			// collection's one-per-language rule applies.
			IEnumeration construct=itemBuilder(toAdd);
			foreach (IDescription enumerationDescription in item.Descriptions)
			{
				construct.Descriptions.Add(enumerationDescription);
			}
			return construct;
		}

		protected override void RemoveItemAt(int index)
		{
			IEnumeration enumerationToRemove = this[index];
			collectionRoot.Elements(itemName).SelectMany(enumeration => enumeration.Attributes("BinaryValue"), (enumeration, a) => new { enumeration, a }).Where(a => a.a.Value == enumerationToRemove.BinaryValue).Select(a => a.enumeration).Remove();
		}

		protected override bool RemoveAnItem(IEnumeration item)
		{
			// Every element whose BinaryValue matches is removed, and the method returns true when
			// at least one matched.
			List<XElement> enumerationsToRemove = collectionRoot.Elements(itemName).SelectMany(e => e.Attributes("BinaryValue"), (e, a) => new { e, a }).Where(a => a.a.Value == item.BinaryValue).Select(a => a.e).ToList();
			if (enumerationsToRemove.Any())
			{
				enumerationsToRemove.Remove();
				return true;
			}
			else
				return false;
		}
	}
}
