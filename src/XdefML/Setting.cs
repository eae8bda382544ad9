/*
 * Wraps a Setting element: Name is a child element in the xidML namespace, PropagateName and
 * Propagated are attributes in the default namespace, and Value and Descriptions are collections
 * built once, over the element's Value child and over the element itself.
 */
using System.Linq;
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
    internal class Setting : ISetting, IElementConstraint
    {
   #region private member variables

        protected readonly XElement settingElement;
        protected XNamespace dns = NamespaceManager.defaultNamespace;
        private XNamespace xidns = NamespaceManager.xidMLNamespace;

        private IValueCoreConstraintsCollection value;
        private IDescriptionCollection descriptionCollection;
        #endregion

        internal Setting(XElement settingElement)
        {
            this.settingElement = settingElement;

            // A Value child must exist before CreateValueConstraints, which builds its collection
            // over that element.
            if (!settingElement.Elements(xidns + "Value").Any())
                settingElement.Add(new XElement(xidns + "Value"));

            CreateValueConstraints();
            descriptionCollection = XdefMLPartBuilder.BuildDescriptionCollection(settingElement);
        }

        internal Setting()
        {
            // Starts a detached Setting element with an empty Value child.
            settingElement = new XElement(xidns + "Setting");
            settingElement.Add(new XElement(xidns + "Value"));

            CreateValueConstraints();
            descriptionCollection = XdefMLPartBuilder.BuildDescriptionCollection(settingElement);
        }
        #region ISetting Members

        public string Name
        {
            get
            {
                return settingElement.GetElementValue(xidns + "Name");
            }
            set
            {
                // XElement.SetElementValue removes the Name element when given null.
                settingElement.SetElementValue(xidns + "Name", value);
            }
        }

        public string PropagateName
        {
            get
            {
                return settingElement.GetAttributeValue(dns + "PropagateName");
            }
            set
            {
                settingElement.SetAttributeValue(dns + "PropagateName", value);
            }
        }

        public bool? Propagated
        {
            get
            {
                return settingElement.GetAttributeValue(dns + "Propagated").ToNullableVersion(bool.Parse);
            }
            set
            {
                // Null removes the attribute; true and false are written as text that bool.Parse
                // reads back in the getter.
                settingElement.SetAttributeValue(dns + "Propagated", value);
            }
        }

        public IValueCoreConstraintsCollection Value
        {
            get
            {
                // Built only in the constructors, so this is the same collection for the object's
                // whole life.
                return value;
            }
        }

        public IDescriptionCollection Descriptions
        {
            get
            {
                return descriptionCollection;
            }
        }

        private void CreateValueConstraints()
        {
            // Element, not Elements: only the first Value child is used.
            value = XdefMLPartBuilder.BuildValueConstraintsCollection(settingElement.Element(xidns + "Value"));
        }

        #endregion
    }
}
