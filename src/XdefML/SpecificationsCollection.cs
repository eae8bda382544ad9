/*
 * Specification collection under a Specifications root, keyed by each item's Name child: inserts
 * reject duplicate names and removals delete elements by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
   internal class SpecificationsCollection : SimpleCollectionBaseXML<ISpecification>, ISpecificationsCollection
   {
      private XNamespace xidns = NamespaceManager.xidMLNamespace;

      internal SpecificationsCollection(XElement parentElement)
         : base(parentElement, NamespaceManager.xidMLNamespace + "Specifications", NamespaceManager.xidMLNamespace + "Specification", XdefMLPartBuilder.BuildSpecification)
      {

      }


      #region ISpecificationsCollection Members

      public string GetValue(string specifcationName)
      {
         // Returns the first match; First throws InvalidOperationException when no specification
         // has that name.
         return this.Where(s => s.Name == specifcationName).First().Value;
      }


      protected override ISpecification InsertItem(ISpecification item)
      {
         // The base InsertItem has ensured that collectionRoot exists by the time this runs; a
         // duplicate name throws ArgumentException before anything is written.
         if (collectionRoot.Elements(itemName).Where(s => s.Element(xidns + "Name").Value == item.Name).Any())
            throw new ArgumentException(string.Format("A specification named: {0} already exists.  Specification names must be unique",item.Name));

         return HelperFunctions.CreateAppendXElement(item, collectionRoot, itemBuilder);
      }

      protected override void RemoveItemAt(int index)
      {
         // Looks up the name at the index and removes every element carrying it.
         collectionRoot.Elements(itemName).Where(s => s.Element(xidns + "Name").Value == this[index].Name).Remove();
      }

      protected override bool RemoveAnItem(ISpecification item)
      {
         // Matches by name, not by reference; returns false when no element has it, leaving the
         // list unchanged.
         var elements = collectionRoot.Elements(itemName).Where(s => s.Element(xidns + "Name").Value == item.Name).ToList();
         if (elements.Any())
         {
            elements.Remove();
            return true;
         }
         return false;
   }

      #endregion
   }
}
