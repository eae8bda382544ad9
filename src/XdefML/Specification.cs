/*
 * Wraps a Specification element whose Name and Value are child elements in the xidML namespace,
 * with a description collection built over the same element.
 */
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
   internal class Specification : ISpecification
   {
      #region private member variables

      private readonly XElement specificationElement;
      private IDescriptionCollection descriptionCollection;

      private XNamespace dns = NamespaceManager.defaultNamespace;
      private XNamespace xidns = NamespaceManager.xidMLNamespace;

      #endregion
      internal Specification()
      {
         // Without an element, a new detached Specification element backs the object.
         specificationElement = new XElement(xidns + "Specification");
         descriptionCollection = XdefMLPartBuilder.BuildDescriptionCollection(specificationElement);
      }
      internal Specification(XElement specificationElement)
      {
         this.specificationElement = specificationElement;
         CreateDescriptions();
      }

      #region ISpecification Members

      public string Name
      {
         get
         {
            return specificationElement.GetElementValue(xidns + "Name");
         }
         set
         {
            // Null removes the Name element through XElement.SetElementValue; reads go through the
            // GetElementValue extension.
            specificationElement.SetElementValue(xidns + "Name", value);
         }
      }

      public string Value
      {
         get
         {
            return specificationElement.GetElementValue(xidns + "Value");
         }
         set
         {
            // Value is a child element, not the element's own text.
            specificationElement.SetElementValue(xidns + "Value", value);
         }
      }

      public IDescriptionCollection Descriptions
      {
         get
         {
            // Built once in the constructor, so each call returns the same collection.
            return descriptionCollection;
         }
      }

      #endregion

      #region private methods

      private void CreateDescriptions()
      {
         descriptionCollection = XdefMLPartBuilder.BuildDescriptionCollection(specificationElement);
      }

      #endregion
   }
}
