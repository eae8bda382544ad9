/*
 * Holds a fixed value in the Value attribute of a Fixed element and shares that element with the
 * ValueCoreConstraintsBase base.
 */
using System.Xml.Linq;
using System.ComponentModel;

namespace IXVIVEL.XdefML
{
	class FixedValue : ValueCoreConstraintsBase, IFixedValue
	{
		private readonly XElement constraintElement;

		internal FixedValue()
			: this(new XElement(NamespaceManager.defaultNamespace + "Fixed"))
		{
		}

		internal FixedValue(XElement constraintElement)
			: base(constraintElement)
		{
			this.constraintElement = constraintElement;
		}

		public string Value
		{
			get
			{
				return constraintElement.GetAttributeValue("Value");
			}
			set
			{
				constraintElement.SetAttributeValue("Value", value);
				// The event is raised after the attribute changes, so handlers read the new Value.
				if (PropertyChanged != null)
				{
					PropertyChanged(this, new PropertyChangedEventArgs("Value"));
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
	}
}
