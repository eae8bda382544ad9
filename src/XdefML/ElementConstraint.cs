/*
 * Wraps an element that holds a value-constraints collection and a descriptions collection, both
 * built from that element at construction.
 */
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
	class ElementConstraint : IElementConstraint
	{
		private readonly XElement element;

		private IValueCoreConstraintsCollection value;

		private IDescriptionCollection descriptionCollection;

		#region Namespaces
		XNamespace dns = NamespaceManager.defaultNamespace;
		XNamespace xidns = NamespaceManager.xidMLNamespace;
		#endregion Namespaces

		internal ElementConstraint(XElement element)
		{
			this.element = element;
			CreateValueConstriants();
			CreateDescription();
		}

		internal ElementConstraint(string elementName)
		{
			// The given name becomes a local name in the xidML namespace, so callers choose which
			// constraint element is created.
			element = new XElement(xidns + elementName);
			CreateValueConstriants();
			CreateDescription();
		}

		public IValueCoreConstraintsCollection Value
		{
			get { return value; }
		}
		public IDescriptionCollection Descriptions
		{
			get { return descriptionCollection; }
		}

		private void CreateValueConstriants()
		{
			this.value = XdefMLPartBuilder.BuildValueConstraintsCollection(this.element);
		}

		private void CreateDescription()
		{
			this.descriptionCollection = XdefMLPartBuilder.BuildDescriptionCollection(this.element);
		}
	}
}
