/*
 * Exposes one generic package definition held inside a link element, reading and writing Type,
 * SubType, PlaceParametersContiguously and the Content PayloadUnits attribute on the single xidML
 * Generic descendant. Both constructors end in CreateProperties, which builds the description
 * collection, wraps any existing Generic.Name as the user-defined example name, and makes sure a
 * Properties element exists before wrapping it. The example name lives both in the userSetName
 * field and in a Generic.Name element. SetExampleName keeps the two in step by adding, updating or
 * removing that element.
 */
using IXVIVEL.XdefML;
using System.Linq;
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
    public class GenericPackageDefinition : IGenericPackageDefinition
    {

        private readonly XElement _linkElement;

        private XNamespace xidns = NamespaceManager.xidMLNamespace;
        private XNamespace dns = NamespaceManager.defaultNamespace;

        /// <summary>
        /// Null exactly when no Generic.Name element is wrapped, and ExampleName then returns null.
        /// </summary>
        private UserDefined? userSetName;
        private IDescriptionCollection descriptions;

        internal GenericPackageDefinition(XElement linkElement)
        {
            this._linkElement = linkElement;
            CreateProperties();
        }

        internal GenericPackageDefinition()
        {
            this._linkElement = HelperFunctions.CreateGenericPackageDefinitioXElement();
            CreateProperties();
        }

        /// <summary>
        /// Looked up on every access; Single throws unless the link element has exactly one Generic
        /// descendant at any depth.
        /// </summary>
        private XElement PackageElement
        {
            get
            {
                return _linkElement.Descendants(xidns + "Generic").Single();
            }
        }

        public string? ExampleName
        {
            get
            {
                if (userSetName is null) return null;
                else return userSetName.ExampleValue;
            }
            set
            {
                SetExampleName(value);
            }
        }

        public string? Type
        {
            get
            {
                return PackageElement.GetElementValue(xidns + "Type");
            }
            set
            {
                PackageElement.SetElementValue(xidns + "Type", value);
            }
        }

        public string? Subtype
        {
            get
            {
                return PackageElement.GetElementValue(xidns + "SubType");
            }
            set
            {
                PackageElement.SetElementValue(xidns + "SubType", value);
            }
        }

        public IDescriptionCollection Descriptions => descriptions;

        public bool? PlaceParametersContiguously
        {
            get
            {
                // The element text is parsed with bool.Parse, which accepts only true or false in
                // any letter case.
                return PackageElement.GetElementValue(xidns + "PlaceParametersContiguously").ToNullableVersion(bool.Parse);
            }
            set
            {
                PackageElement.SetElementValue(xidns + "PlaceParametersContiguously", value);
            }
        }

        public IGenericPackageProperties Properties { get; private set; }

        public PayloadUnits? PayloadUnits
        {
            get
            {
                return PackageElement.GetElementsAttributeValue(xidns + "Content", dns + "PayloadUnits").ToEnum<PayloadUnits>();

            }
            set
            {
                // The g format writes the enum member name; a null value is passed through as
                // null.
                PackageElement.SetElementsAttributeValue(xidns + "Content", dns + "PayloadUnits", value?.ToString("g"));
            }
        }

        /// <summary>
        /// Three cases: with no name stored, a non-empty value adds a Generic.Name as the first
        /// child of the package and wraps it; a null or empty value removes any Generic.Name and
        /// clears the field; otherwise the stored name's example value is overwritten.
        /// </summary>
        private void SetExampleName(string? value)
        {
            if (userSetName is null && !string.IsNullOrEmpty(value))
            {
                PackageElement.AddFirst(UserDefined.Create(new XElement(dns + "Generic.Name"), value).userDefineElement);

                CreateUserDefinedSection();

            }
            else if (string.IsNullOrEmpty(value))
            {
                PackageElement.Elements(dns + "Generic.Name").Select(a => a).Remove();
                userSetName = null;
            }
            else
            {
                userSetName!.ExampleValue = value;
            }
        }

        /// <summary>
        /// Single throws if the package holds more than one Generic.Name element.
        /// </summary>
        private void CreateUserDefinedSection()
        {
            userSetName = new UserDefined(PackageElement.Elements(dns + "Generic.Name").Single());
        }

        /// <summary>
        /// Runs from both constructors after the link element is set; afterwards Properties is
        /// non-null because a missing Properties element is created first.
        /// </summary>
        private void CreateProperties()
        {
            descriptions = XdefMLPartBuilder.BuildDescriptionCollection(PackageElement);

            if (PackageElement.Elements(dns + "Generic.Name").Any())
            {
                CreateUserDefinedSection();
            }

            if (!PackageElement.Elements(xidns + "Properties").Any())
            {
                PackageElement.Add(new XElement(xidns + "Properties"));
            }

            Properties = XdefMLPartBuilder.BuildPackageProperties(PackageElement.Element(xidns + "Properties"));
        }
    }
}
