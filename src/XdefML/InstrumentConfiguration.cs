/*
 * Models an instrument configuration held as a root element with an xidML Instrument child. It
 * exposes locations, parameters, channels, settings, specifications and processes as collections
 * over that child. Both constructors finish in BuildUpInstrumentConfig, which refuses XML lacking
 * an Instrument child, builds each collection once, and wraps an existing Instrument.Name as the
 * example instrument name. The parameterless constructor first creates a fresh root whose
 * Instrument child declares the xdef prefix for the default namespace. Setting
 * ExampleInstrumentName creates the Instrument.Name element on first use and updates its example
 * value afterwards.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using IXVIVEL.XdefML;

namespace IXVIVEL.XdefML
{
    public class InstrumentConfiguration : IInstrumentConfiguration, IHasParameterDefinitions
    {

        private readonly XElement configurationElements;

        private XNamespace dns = NamespaceManager.defaultNamespace;
        private XNamespace xidns = NamespaceManager.xidMLNamespace;

        /// <summary>
        /// Null until an Instrument.Name element is wrapped, either found at construction or
        /// created by the first name assignment.
        /// </summary>
        private UserDefined? userSetName;
        private ISpecificationsCollection specifications;
        private ISettingsCollection<ISetting> settings;
        private IChannelCollection channels;
        private IParameterCollection parameters;
        private IProcessCollection processes;
        private ILocationCollection locations;

        internal InstrumentConfiguration(XElement configurationElements)
        {
            this.configurationElements = configurationElements;
            BuildUpInstrumentConfig();
        }

        internal InstrumentConfiguration()
        {
            // The root is in the default namespace and the Instrument child in the xidML
            // namespace; the xmlns:xdef declaration lets default-namespace elements added under
            // Instrument serialize with the xdef prefix.
            configurationElements = new XElement(dns + "InstrumentConfiguration",
                       new XElement(xidns + "Instrument",
                                    new XAttribute(XNamespace.Xmlns + "xdef", dns)));

            BuildUpInstrumentConfig();
        }

        public string? ExampleInstrumentName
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

        public ILocationCollection Locations => locations;

        public ISettingsCollection<ISetting> Settings => settings;

        public ISpecificationsCollection Specifications => specifications;

        public IParameterCollection Parameters => parameters;

        public IChannelCollection Channels => channels;

        public IProcessCollection Processes => processes;

        private void BuildUpInstrumentConfig()
        {
            // Without an Instrument child none of the collections can be built, so construction
            // fails with ArgumentException.
            if (configurationElements.Elements(this.xidns + "Instrument").Any())
            {
                // Element returns the first matching child, so when several Instrument children
                // exist every collection binds to the first one.
                locations = XdefMLPartBuilder.BuildLocationCollection(configurationElements.Element(this.xidns + "Instrument"));
                parameters = XdefMLPartBuilder.BuildParameterCollection(configurationElements.Element(this.xidns + "Instrument"));
                channels = XdefMLPartBuilder.BuildChannelCollection(configurationElements.Element(this.xidns + "Instrument"));
                settings = XdefMLPartBuilder.BuildSettingsCollection(configurationElements.Element(this.xidns + "Instrument"));
                specifications = XdefMLPartBuilder.BuildSpecificationsCollection(configurationElements.Element(this.xidns + "Instrument"));
                processes = XdefMLPartBuilder.BuildProcessesCollection(configurationElements.Element(this.xidns + "Instrument"));


                if (configurationElements.Elements(this.xidns + "Instrument").First().Elements(dns + "Instrument.Name").Any())
                {
                    CreateUserDefinedSection();
                }

            }
            else
            {
                throw new ArgumentException("Invalid XdefML");
            }
        }

        private void CreateUserDefinedSection()
        {
            userSetName = new UserDefined(configurationElements.Elements(this.xidns + "Instrument").First().Elements(dns + "Instrument.Name").First());
        }

        /// <summary>
        /// There is no removal branch: a null or empty value is passed to UserDefined.Create or to
        /// ExampleValue as it stands.
        /// </summary>
        private void SetExampleName(string? value)
        {
            if (userSetName is null)
            {
                // The new Instrument.Name is placed as the first child of the first Instrument and
                // then wrapped by CreateUserDefinedSection.
                configurationElements.Elements(this.xidns + "Instrument").First().AddFirst(UserDefined.Create("Instrument.Name", value).userDefineElement);
                CreateUserDefinedSection();
            }
            else userSetName.ExampleValue = value;
        }


    }
}
