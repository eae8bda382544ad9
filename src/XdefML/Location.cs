/*
 * Wraps one xidML Location element and exposes its Number attribute, along with mechanical-class
 * and description collections built over the element. Its naming strategy is kept in the name
 * field. The parameterless constructor creates a detached Location with no name. The XML
 * constructor requires a Location.Name naming strategy and builds the cached name from it. Setting
 * Name rewrites the Location.Name element and rebuilds the cache from the XML.
 */
using IXVIVEL.XdefML;
using System.Linq;
using System.Xml.Linq;


namespace IXVIVEL.XdefML
{
    internal class Location : ILocation
    {
        private readonly XElement locationElement;

        private XNamespace dns = NamespaceManager.defaultNamespace;
        private XNamespace xidns = NamespaceManager.xidMLNamespace;

        /// <summary>
        /// Null only for a location made by the parameterless constructor whose Name has not yet
        /// been set.
        /// </summary>
        private INamingStrategy? name;
        private ISimpleCollection<string> mechanicalClassesSupported;
        private IDescriptionCollection descriptions;

        internal Location()
        {
            locationElement = new XElement(xidns + "Location");

            mechanicalClassesSupported = XdefMLPartBuilder.BuildMechanicalClassCollection(locationElement);
            descriptions = XdefMLPartBuilder.BuildDescriptionCollection(locationElement);
        }

        internal Location(XElement locationElement)
        {     
            this.locationElement = locationElement;

            mechanicalClassesSupported  = XdefMLPartBuilder.BuildMechanicalClassCollection(locationElement);
            descriptions = XdefMLPartBuilder.BuildDescriptionCollection(locationElement);

            // A location read from XML must carry a Location.Name naming strategy, otherwise
            // construction throws MandatoryElementNotSpecifiedException.
            if (locationElement.HasNamingStrategyDefined("Location.Name")) CreateLocationNamingStrategy();
            else throw new MandatoryElementNotSpecifiedException("A naming strategy must be specified a location definition");
        }

        public int? Number
        {
            get
            {
                // The attribute text is parsed with int.Parse.
                return locationElement.GetAttributeValue(dns + "Number").ToNullableVersion(int.Parse);
            }
            set
            {
                // Assigning null removes the Number attribute.
                locationElement.SetAttributeValue(dns + "Number", value);
            }
        }

        public ISimpleCollection<string> MechanicalClassesSupported => mechanicalClassesSupported;

        public INamingStrategy? Name
        {
            get
            {                
                return name;
            }
            set
            {
                SetName(value);
            }
        }

        /// <summary>
        /// Getter returns false regardless of the XML and the setter discards its value.
        /// </summary>
        public bool? InstrumentRequired
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public IDescriptionCollection Descriptions => descriptions;

        private void CreateLocationNamingStrategy()
        {
            this.name = locationElement.Element(dns + "Location.Name").Element(dns + "NamingStrategy").BuildNamingStrategy();
        }

        /// <summary>
        /// Removes the existing Location.Name only when a name is cached and adds the new one as
        /// the first child. It then rebuilds the cached strategy from that element so the field
        /// wraps what is stored; Single throws if more than one Location.Name exists.
        /// </summary>
        private void SetName(INamingStrategy? value)
        {
            if (!(name is null)) locationElement.Elements(dns + "Location.Name").Single().Remove();
            locationElement.AddFirst( value.CreateXElement("Location.Name"));
            CreateLocationNamingStrategy();

        }

    }
}
