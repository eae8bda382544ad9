/*
 * Maps an InstrumentSpecifications element to typed properties and child collections, and manages
 * the PowerConsumption and PowerAvailable elements beneath it. InstrumentSpecifications builds its
 * description list, functional class list and both power objects from the same element at
 * construction, so edits through any of them land directly in that XML. PowerBase holds a voltage
 * rail collection and an excitation channel collection over one power element, and its handlers
 * attach that element to the parent when the first item is added and detach it once both
 * collections are empty. PowerConsumption and PowerAvailable differ only in the rail type, which
 * also picks the element name.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
    class InstrumentSpecifications :IInstrumentSpecifications, IHasDescriptions
    {
        #region Fields

        private readonly XElement specificationElements;
        XNamespace dns = NamespaceManager.defaultNamespace;
        private IDescriptionCollection descriptionCollection;
        private ISimpleCollection<string> functionalClassCollection;
        private IPowerConsumption _powerConsumption;
        private IPowerAvailable _powerAvailable;
        #endregion

        #region Constructors

        /// <summary>
        /// Wraps an existing element; the helper collections are built over it here, so the
        /// returned objects are fixed for the life of this instance.
        /// </summary>
        internal InstrumentSpecifications(XElement specificationElements)
        {
            this.specificationElements = specificationElements;
            descriptionCollection = XdefMLPartBuilder.BuildDescriptionCollection(specificationElements);
            CreateFunctionalClassCollection();
            CreatePowerConsumption();
            CreatePowerSupply();
        }

        internal InstrumentSpecifications()
        {
            specificationElements = new XElement(dns + "InstrumentSpecifications");
            descriptionCollection = XdefMLPartBuilder.BuildDescriptionCollection(specificationElements);
            CreateFunctionalClassCollection();
            CreatePowerConsumption();
            CreatePowerSupply();
        }
        #endregion

        #region Properties

        public int? SlotsOccupied
        {
            get
            {
                var slots = specificationElements.GetElementValue(dns + "SlotsOccupied");
                // An absent or empty SlotsOccupied element reads as null instead of throwing,
                // while any other text goes through int.Parse and throws if it is not a number.
                return string.IsNullOrEmpty(slots) ? null : slots.ToNullableVersion(int.Parse);
            }
            set { specificationElements.SetElementValue(dns + "SlotsOccupied", value); }
        }

        public bool Standalone
        {
            get
            {
                var standalone = specificationElements.GetElementValue(dns + "Standalone");
                // Empty or missing reads as false; otherwise the text is interpreted by ToBoolean,
                // which must accept what ToYesNoString writes in the setter for the value to
                // round-trip.
                return !string.IsNullOrEmpty(standalone) && standalone.ToBoolean();
            }
            set { specificationElements.SetElementValue(dns + "Standalone", value.ToYesNoString()); }
        }

        public string MechanicalClass
        {
            get { return specificationElements.GetElementValue(dns + "MechanicalClass"); }
            set { specificationElements.SetElementValue(dns + "MechanicalClass", value); }
        }


        public ISimpleCollection<string> FunctionalClasses
        {
            get { return functionalClassCollection; }
        }

        public string DataSheetURL
        {
            get { return specificationElements.GetElementValue(dns + "DataSheetURL"); }
            set { specificationElements.SetElementValue(dns + "DataSheetURL", value); }
        }

        public string AssociatedIcon
        {
            get { return specificationElements.GetElementValue(dns + "AssociatedIcon"); }
            set { specificationElements.SetElementValue(dns + "AssociatedIcon", value); }
        }

        public IDescriptionCollection Descriptions
        {
            get { return descriptionCollection; }
        }

        public IPowerConsumption PowerConsumption
        {
            get { return _powerConsumption; }
        }

        public IPowerAvailable PowerAvailable
        {
            get { return _powerAvailable; }
        }

        private void CreatePowerConsumption()
        {
            _powerConsumption = XdefMLPartBuilder.BuildPowerConsumption(specificationElements);
        }

        private void CreatePowerSupply()
        {
            _powerAvailable = XdefMLPartBuilder.BuildPowerAvailable(specificationElements);
        }

        private void CreateFunctionalClassCollection()
        {
            functionalClassCollection = XdefMLPartBuilder.BuildFunctionalClassCollection(specificationElements);
        }
        #endregion
    }

    /// <summary>
    /// Builds the rail and excitation collections over one power element and keeps that element
    /// attached to its parent only while at least one collection has items.
    /// </summary>
    class PowerBase<T, U> where T : IVoltageRailBase where U : IExcitationChannel
    {
        private VoltageRailCollection<T> _voltageRails;
        private ExcitationChannelCollection<U> _excitationChannels;
        private readonly XElement _powerElement;
        private readonly XElement _parentElement;
        XNamespace dns = NamespaceManager.defaultNamespace;

        internal PowerBase(XElement parentElement)
        {
            _parentElement = parentElement;
            // An existing child is reused so loaded data is kept; otherwise a new element is
            // created but not attached yet, so an empty power section is not written to the
            // document.
            _powerElement = _parentElement.Elements(GetElementName()).Any() ? _parentElement.Element(GetElementName()) : new XElement(GetElementName());
            Populate();
        }
        internal PowerBase()
        {
            _powerElement = new XElement(GetElementName());
            Populate();
        }

        private XName GetElementName()
        {
            // Rail types derived from IVoltageRail map to PowerConsumption and all others to
            // PowerAvailable; the XName is rebuilt on each call.
            if (HelperFunctions.IsDerivedFrom<T, IVoltageRail>())
            {
                return dns + "PowerConsumption";
            }
            return dns + "PowerAvailable";
        }

        public ISimpleCollection<T> VoltageRails
        {
            get { return _voltageRails; }
        }

        public ISimpleCollection<U> ExcitationChannels
        {
            get { return _excitationChannels; }
        }

        /// <summary>
        /// The rail handler reads _excitationChannels, which is assigned only after it is attached;
        /// this works because the handler runs on later changes, after Populate has set both
        /// fields.
        /// </summary>
        private void Populate()
        {
            _voltageRails = XdefMLPartBuilder.BuildVoltageRailCollection<T>(_powerElement);
            _voltageRails.CollectionChanged += (o, e) =>
            {
                // Checking the parent before adding prevents a second copy of the power element
                // when the other collection already attached it.
                if (_voltageRails.Count > 0 && !_parentElement.Elements(GetElementName()).Any())
                {
                    _parentElement.Add(_powerElement);
                }
                // Removal requires both collections to be empty, so the element stays attached
                // while either rails or excitation channels remain.
                if (_voltageRails.Count == 0 && _excitationChannels.Count == 0 && _parentElement.Elements(GetElementName()).Any())
                {
                    _parentElement.Elements(GetElementName()).Remove();
                }
            };


            _excitationChannels=XdefMLPartBuilder.BuildExcitationChannelCollection<U>(_powerElement);
            _excitationChannels.CollectionChanged += (o, e) =>
            {
                // Mirrors the rail handler, so whichever collection changes first attaches the
                // element and whichever empties last detaches it.
                if (_excitationChannels.Count > 0 && !_parentElement.Elements(GetElementName()).Any())
                {
                    _parentElement.Add(_powerElement);
                }
                if (_excitationChannels.Count == 0 && _voltageRails.Count == 0 && _parentElement.Elements(GetElementName()).Any())
                {
                    _parentElement.Elements(GetElementName()).Remove();
                }
            };
        }
    }

    class PowerConsumption : PowerBase<IVoltageRail, IExcitationChannel>, IPowerConsumption
    {
        internal PowerConsumption(XElement parentElement) : base(parentElement)
        {
        }
        internal PowerConsumption() : base()
        {
        }
    }

    class PowerAvailable : PowerBase<ISupplyVoltageRail, IExcitationChannel>, IPowerAvailable
    {
        internal PowerAvailable(XElement parentElement) : base(parentElement)
        {
        }

        internal PowerAvailable() : base()
        {
        }
    }
}
