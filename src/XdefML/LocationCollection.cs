/*
 * Mirrors the xidML Location elements under an Instruments root as a collection, using each
 * location's Location.Name naming strategy as its identity. Insertion rejects null and any item
 * whose name equals a stored one, then writes a new Location carrying only the number and name. It
 * builds a location over that element and copies mechanical classes and descriptions in through
 * that location's own collections. Removal by position or by item deletes every stored Location
 * whose rebuilt name strategy matches.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using IXVIVEL.XdefML;

namespace IXVIVEL.XdefML
{
    internal class LocationCollection : SimpleCollectionBaseXML<ILocation>, ILocationCollection
    {
        private XNamespace dns = NamespaceManager.defaultNamespace;
        private XNamespace xidns = NamespaceManager.xidMLNamespace;

        internal LocationCollection(XElement parentElement) : base(parentElement, NamespaceManager.xidMLNamespace + "Instruments", NamespaceManager.xidMLNamespace + "Location", XdefMLPartBuilder.BuildLocation)
        {            
        }

        protected override ILocation InsertItem(ILocation item)
        {
            if (item is null) throw new ArgumentNullException(nameof(item));

            // Each stored Location with a naming strategy has it rebuilt and compared with the new
            // item's name; any match throws before the tree changes.
            if (collectionRoot.Elements(this.itemName)
                .Where(l => l.HasNamingStrategyDefined("Location.Name"))
                .Select(l => l.Elements(dns + "Location.Name").Single().Element(dns + "NamingStrategy"))
                .Where(ns => ns.BuildNamingStrategy().IsEqualTo(item.Name))
                .Any())
                throw new ArgumentException("This location definition already exists");

            XElement locationXML = new XElement(itemName, item.Number.CreateElement(n => new XAttribute(dns + "Number", n)), item.Name.CreateXElement("Location.Name"));
            collectionRoot.Add(locationXML);

            // Built before the copying loops so the classes and descriptions added below are
            // written into the stored element instead of the passed item.
            ILocation m = itemBuilder(locationXML);

            foreach (string s in item.MechanicalClassesSupported)
            {
                m.MechanicalClassesSupported.Add(s);
            }

            foreach (IDescription d in item.Descriptions)
            {
                m.Descriptions.Add(d);
            }

            return m;
        }

        protected override void RemoveItemAt(int index)
        {
            ILocation item = this[index];

            // Resolves the position to a location first, then removes all stored Locations with an
            // equal name, so other elements sharing that name are removed too.
            collectionRoot.Elements(this.itemName)
                            .Where(l => l.HasNamingStrategyDefined("Location.Name"))
                            .Where(l => l.Element(dns + "Location.Name").Elements().Single().BuildNamingStrategy().IsEqualTo(item.Name)).Remove();

        }

        protected override bool RemoveAnItem(ILocation item)
        {
            // ToList fixes the matches so the Any test and the removal see the same elements.
            var elements = collectionRoot.Elements(this.itemName)
                .Where(l => l.HasNamingStrategyDefined("Location.Name"))
                .Where(l => l.Element(dns + "Location.Name").Elements().Single().BuildNamingStrategy().IsEqualTo(item.Name))
                .ToList();

            if (elements.Any())
            {
                elements.Remove();
                return true;
            }
            else return false;
        }
    }
}
