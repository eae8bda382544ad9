/*
 * Wraps a channel XML element, so each property reads or writes that element directly. Number,
 * ChannelType and Direction touch attributes on every access. The collection wrappers are built
 * once from the element by XdefMLPartBuilder and cached in fields. The vendor name, supported
 * packages and generic package definition are replaced the same way: remove the old child element,
 * add an element built from the new value, then rebuild the cached wrapper from the added element.
 * This keeps the wrapper and the XML in step. Parsing an existing element requires a vendor-name
 * naming strategy, but a new empty channel does not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XdefML
{
    class Channel : IChannel, INotifyPropertyChanged
    {
        #region Fields
        private readonly XElement channelElement;

        private ISettingsCollection<ILinkSetting> settings;

        private ISpecificationsCollection specifications;

        private IParameterCollection parameters;

        private IDescriptionCollection descriptions;

        private ISupportedPackages supportedPackages;

        private IProcessCollection processes;

        private INamingStrategy vendorName;

        private IGenericPackageDefinition _genericPackageDefinition;

        /// <summary>
        /// Field initializers run before either constructor body, so these namespaces are ready
        /// when the constructors build the collections.
        /// </summary>
        XNamespace xidns = NamespaceManager.xidMLNamespace;
        XNamespace dns = NamespaceManager.defaultNamespace;
        #endregion Fields

        #region Constructors
        internal Channel(XElement channelElement)
        {
            this.channelElement = channelElement;
            CreateAllCollectionProperties();
            // Only a Channel.VendorName child that itself holds a NamingStrategy child counts; an
            // empty Channel.VendorName element still leads to the exception.
            if (channelElement.Elements(dns + "Channel.VendorName").Any(v => v.Elements(dns + "NamingStrategy").Any()))
            {
                this.CreateChannelVendorName();
            }
            else
            {
                throw new MandatoryElementNotSpecifiedException("A channel definition must specify some constraint on the channel's vendor name");
            }
        }

        internal Channel()
        {
            // A new channel gets no vendor name, so VendorName stays null until assigned.
            channelElement = new XElement(xidns + "Channel");
            CreateAllCollectionProperties();
        }
        #endregion Constructors

        #region Properties

        public INamingStrategy VendorName
        {
            get
            {
                return vendorName;
            }
            set
            {
                SetVendorName(value);
            }
        }

        public ISettingsCollection<ILinkSetting> Settings
        {
            get
            {
                return settings;
            }
        }

        public ISpecificationsCollection Specifications
        {
            get
            {
                return specifications;
            }
        }

        public IParameterCollection Parameters
        {
            get
            {
                return parameters;
            }
        }

        public IProcessCollection Processes
        {
            get
            {
                return processes;
            }
        }

        public IDescriptionCollection Descriptions
        {
            get
            {
                return descriptions;
            }
        }

        public ISupportedPackages SupportedPackages
        {
            get
            {
                return supportedPackages;
            }
            set
            {
                // Null clears both the cached wrapper and every SupportedPackages child element.
                if (value == null)
                {
                    supportedPackages = value;
                    channelElement.Elements(dns + "SupportedPackages").Remove();
                }
                else
                {
                    // The element is added before the wrapper is rebuilt from it, so later edits
                    // through SupportedPackages change the element inside this channel's XML.
                    XElement constructedElement=HelperFunctions.CreateXElement(value);
                    channelElement.Elements(dns + "SupportedPackages").Remove();
                    channelElement.Add(constructedElement);
                    supportedPackages = XdefMLPartBuilder.BuildSupportedPackages(constructedElement);
                }
            }
        }

        public int? Number
        {
            get
            {
                // The attribute text is turned into a number through int.Parse.
                return channelElement.GetAttributeValue(dns + "Number").ToNullableVersion(int.Parse);
            }
            set
            {
                // Assigning null removes the Number attribute, because XElement.SetAttributeValue
                // drops an attribute set to null. PropertyChanged is raised only from this setter.
                channelElement.SetAttributeValue(dns + "Number", value);
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Number"));
                }
            }
        }

        public string ChannelType
        {
            get
            {
                return channelElement.GetAttributeValue(dns + "Type");
            }
            set
            {
                channelElement.SetAttributeValue(dns + "Type", value);
            }
        }

        public ChannelDirection? Direction
        {
            // Unlike Number and Type, Direction is an attribute with no namespace.
            get { return channelElement.GetAttributeValue("Direction").ToEnum<ChannelDirection>(); }
            set { channelElement.SetAttributeValue<ChannelDirection>("Direction", value); }
        }
        #endregion Properties

        private void CreateAllCollectionProperties()
        {
            this.settings = XdefMLPartBuilder.BuildLinkSettingsCollection(channelElement);

            this.specifications = XdefMLPartBuilder.BuildSpecificationsCollection(channelElement);

            // SupportedPackages and Link are optional, so their fields stay null when the element
            // has no such child; the other collections are always built.
            if (channelElement.Elements(dns + "SupportedPackages").Any())
                this.supportedPackages = XdefMLPartBuilder.BuildSupportedPackages(channelElement.Element(dns + "SupportedPackages"));

            // Link is looked up in the xidML namespace, not the default one used for
            // SupportedPackages.
            if (channelElement.Elements(xidns + "Link").Any())
                this._genericPackageDefinition = XdefMLPartBuilder.BuildGenericPackage(channelElement.Element(xidns + "Link"));

            this.parameters = XdefMLPartBuilder.BuildParameterCollection(channelElement);

            this.descriptions = XdefMLPartBuilder.BuildDescriptionCollection(channelElement);

            this.processes = XdefMLPartBuilder.BuildProcessesCollection(channelElement);
        }

        private void CreateChannelVendorName()
        {
            // Element returns the first match, so only the first Channel.VendorName and its first
            // NamingStrategy are read.
            vendorName = XdefMLPartBuilder.BuildNamingStrategy(channelElement.Element(dns + "Channel.VendorName").Element(dns + "NamingStrategy"));
        }

        private void SetVendorName(INamingStrategy value)
        {
            // The old element is removed only when a wrapper was cached.
            if (vendorName != null) channelElement.Elements(dns + "Channel.VendorName").Remove();
            if (value == null)
            {
                this.vendorName = null;
            }
            else
            {
                // AddFirst puts the vendor name ahead of all other children, and the wrapper is
                // then rebuilt from the XML rather than kept as the passed value.
                channelElement.AddFirst(HelperFunctions.CreateXElement(value, "Channel.VendorName"));
                CreateChannelVendorName();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public IGenericPackageDefinition GenericPackageDefinition
        {
            get
            {
                return _genericPackageDefinition;
            }
            set
            {
                // When an old definition exists, only the first Link child is removed.
                if (_genericPackageDefinition != null)
                {
                    if (channelElement.Elements(xidns+"Link").Any())
                        channelElement.Element(xidns+"Link").Remove();
                }
                if (value == null)
                {
                    _genericPackageDefinition = null;
                }
                else
                {
                    XElement elementToAdd = HelperFunctions.CreateXElement(value);
                    channelElement.Add(elementToAdd);
                    // As with SupportedPackages, the cached wrapper is built from the element just
                    // added.
                    _genericPackageDefinition = XdefMLPartBuilder.BuildGenericPackage(elementToAdd);
                }
            }
        }
    }
}
