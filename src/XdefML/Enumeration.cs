/*
 * Wraps an Enumeration element. BinaryValue is an attribute without a namespace, and the
 * descriptions are a collection built from the same element, so both edit its XML.
 */
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
	class Enumeration : IEnumeration
	{
		private readonly XElement enumerationElement;

		private IDescriptionCollection descriptions;

		XNamespace xidns = NamespaceManager.xidMLNamespace;

        /// <summary>
        /// A new enumeration starts without a BinaryValue attribute.
        /// </summary>
        internal Enumeration()
        {
            enumerationElement = new XElement(xidns+"Enumeration");
            descriptions = XdefMLPartBuilder.BuildDescriptionCollection(enumerationElement);
        }

		internal Enumeration(XElement enumerationElement)
		{
			this.enumerationElement = enumerationElement;
			this.descriptions = XdefMLPartBuilder.BuildDescriptionCollection(enumerationElement);
		}

		public string BinaryValue
		{
			get
			{
				return enumerationElement.GetAttributeValue("BinaryValue");
			}
			set
			{
				enumerationElement.SetAttributeValue("BinaryValue", value);
			}
		}

		public IDescriptionCollection Descriptions
		{
			get
			{
				return descriptions;
			}
		}

	}
}
