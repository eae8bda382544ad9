/*
 * Models a package whose type is not otherwise supported, keeping its 'Type', 'SubType' and
 * 'Properties' elements in the package's XML. The setters for 'Type' and 'SubType' either
 * overwrite an existing element or insert a new one beside the nearest header element found, and
 * then call Update. Properties are read back by locating the 'Properties' node and asking
 * PackagePartFactory for an object, which is then wired to this package so its own edits are
 * passed back. Content locations and parameter mappings are built from XML nodes the base class
 * supplies.
 */
using System;
using System.Globalization;
using IXVIVEL.XidML.Packages;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.SchemaDefaults;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Provides generic functionality for all XidML package types where specific types are not supported
    /// </summary>
    internal class GenericPackage : Package, IGenericPackage
    {
        #region Constructors
        /// <summary>
        /// Constructs a new instance of <see cref="GenericPackage"/> class using the
        /// default XidML package.
        /// </summary>
        internal GenericPackage(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(version)
        {
        }

        /// <summary>
        /// Constructs a new instance of <see cref="GenericPackage"/> class using the
        /// default XidML package that has any required element already named with the specified alternates.
        /// An exception is thrown if these cannot be found.
        /// </summary>
        /// <param name="rootElementName">The alternate root element name.</param>
        /// <param name="componentName">The alternate component element name.</param>
        /// <remarks>
        /// <para>
        /// This constructor exists to ease backward compatiblility issues relating to dodgy employee schemas that we are forced to
        /// produce packages for. In general this should NOT BE USED.
        /// </para>
        /// <para>For internal use only.</para>
        /// </remarks>
        internal GenericPackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {
        }

        /// <include file='DocComments/Constructors.docs.xml' path='Constructors/Constructor[@name="NavigatorConstructor"]/*' />
        internal GenericPackage(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(RootNavigator, version)
        {
        }

        /// <include file='DocComments/Constructors.docs.xml' path='Constructors/Constructor[@name="XMLFragmentConstructor"]/*' />
        internal GenericPackage(string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(xmlFragment, version)
        {
        }
        #endregion Constructors

        #region IGenericPackage Members

        /// <summary>
        /// Gets the package type.
        /// </summary>
        public virtual string Type
        {
            // Reads the 'Type' element through the GetPackageType override, which returns whatever
            // GetValueAtXPath gives for "./Type".
            get
            {
                return GetPackageType();
            }
            set
            {
                // A null value throws ArgumentNullException from SetPackageType; any other value,
                // including an empty string, is written into the XML.
                SetPackageType(value);
            }
        }

        /// <summary>
        /// Gets the package subtype.
        /// </summary>
        public virtual string Subtype
        {
            get
            {
                // Reads through the GetSubtype override, which looks up "./SubType".
                return GetSubtype();
            }
            set
            {
                // As with Type, null throws ArgumentNullException and any other string is stored,
                // creating the element when it is missing.
                SetPackageSubType(value);
            }
        }

        /// <summary>
        /// When supplied is added to this package at the point dictated by the schema.
        /// If a properties node already exists then an exception is thrown.
        /// </summary>
        /// <returns>The supplied <see cref="IGenericPackageProperties"/> object.</returns>
        /// <exception cref="GenericPropertiesNodeAlreadyExistsException">Properties node already exist.</exception>
        public IGenericPackageProperties AddProperties()
        {
            // Only one 'Properties' element is allowed, so a second call throws instead of adding
            // a duplicate.
            if (this.HasProperties)
            {
                throw new GenericPropertiesNodeAlreadyExistsException();
            }

            IXidMLNode rootNode = GetRootXidMLNode();

            if (rootNode == null)
            {
                throw new XidMLProcessingException(
                    string.Format(CultureInfo.InvariantCulture, "Root element expected"));
            }

            // Names the header elements that 'Properties' is placed relative to, so the new
            // element lands among them and not at an arbitrary position.
            string[] nodesToCheckForBeforePlacement = { "Documentation", "ReferencedToAbsoluteTime", "PackageRate", "PlaceParametersContiguously", "Sequencing", "Type", "SubType" };
            // Inserts an empty 'Properties' element; it carries no settings until some are added
            // through the returned object.
            this.InsertElementAfter(this.GetRootXidMLNode(), nodesToCheckForBeforePlacement, "Properties", "");

            // Runs Update after the insertion so the new element is passed on before the
            // properties are read back.
            Update();

            // The 'as' cast gives null if GetProperties returns an object that does not implement
            // IGenericPackageProperties.
            return GetProperties() as IGenericPackageProperties;
        }
        #endregion IGenericPackage Members

        #region Schema Handling methods

        #region 'Type' element
        /// <summary>
        /// Gets the value of the mandatory 'Type' element
        /// </summary>
        /// <returns>A <see cref="System.String"/>.</returns>
        protected override string GetPackageType()
        {
            // An override used by the Type getter.
            return GetValueAtXPath("./Type");
        }

        /// <summary>
        /// Sets the type of the package.
        /// </summary>
        /// <param name="type">The type.</param>
        protected void SetPackageType(string type)
        {
            // Null is rejected before any XML is touched, so a failed call leaves the package
            // unchanged.
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            IXidMLNode root = GetRootXidMLNode();
            string xpath = "./Type";

            IXidMLNode typeNode = root.SelectSingleNode(xpath);
            // An existing 'Type' element is overwritten in place; nothing moves.
            if (typeNode != null)
            {
                typeNode.SetValue(type.ToString());
            }
            else
            {
                // With no 'Type', the new element goes before the first of SubType, Properties or
                // Content found, else after the first of Sequencing, PlaceParametersContiguously,
                // PackageRate, ReferencedToAbsoluteTime or Documentation found, else it becomes
                // the first child. For example, a root holding only Documentation and PackageRate
                // gets Type right after PackageRate, because PackageRate is checked before
                // Documentation.
                IXidMLNode subTypeNode = root.SelectSingleNode("./SubType");
                if (subTypeNode != null)
                {
                    subTypeNode.InsertBefore("Type", type);
                }
                else
                {
                    IXidMLNode propertiesNode = root.SelectSingleNode("./Properties");

                    if (propertiesNode != null)
                    {
                        propertiesNode.InsertBefore("Type", type);
                    }
                    else
                    {
                        IXidMLNode contentNode = root.SelectSingleNode("./Content");

                        if (contentNode != null)
                        {
                            contentNode.InsertBefore("Type", type);
                        }
                        else
                        {
                            // From here on, each branch inserts after the element it found,
                            // because all the elements checked from this point precede 'Type'.
                            IXidMLNode sequencingNode = root.SelectSingleNode("./Sequencing");

                            if (sequencingNode != null)
                            {
                                sequencingNode.InsertAfter("Type", type);
                            }
                            else
                            {
                                IXidMLNode placeParametersContiguouslyNode = root.SelectSingleNode("./PlaceParametersContiguously");

                                if (placeParametersContiguouslyNode != null)
                                {
                                    placeParametersContiguouslyNode.InsertAfter("Type", type);
                                }
                                else
                                {
                                    IXidMLNode packageRateNode = root.SelectSingleNode("./PackageRate");

                                    if (packageRateNode != null)
                                    {
                                        packageRateNode.InsertAfter("Type", type);
                                    }
                                    else
                                    {
                                        IXidMLNode referencedToAbsoluteTimeNode = root.SelectSingleNode("./ReferencedToAbsoluteTime");

                                        if (referencedToAbsoluteTimeNode != null)
                                        {
                                            referencedToAbsoluteTimeNode.InsertAfter("Type", type);
                                        }
                                        else
                                        {
                                            IXidMLNode documentationNode = root.SelectSingleNode("./Documentation");

                                            if (documentationNode != null)
                                            {
                                                documentationNode.InsertAfter("Type", type);
                                            }
                                            else
                                            {
                                                // Reached only when none of the eight reference
                                                // elements exist, so 'Type' becomes the first child
                                                // of the root.
                                                root.PrependChild("Type", type);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // update our other object..
            this.Update();
        }
        #endregion

        #region 'Subtype' element
        /// <summary>
        /// Gets the value of the optional 'SubType' element
        /// </summary>
        /// <returns>A <see cref="System.String"/> </returns>
        protected override string GetSubtype()
        {
            // An override used by the Subtype getter.
            return GetValueAtXPath("./SubType");
        }

        /// <summary>
        /// Sets the package subtype.
        /// </summary>
        /// <param name="subtype">The subtype.</param>
        protected void SetPackageSubType(string subtype)
        {
            // Null is rejected before any XML is changed.
            if (subtype == null)
            {
                throw new ArgumentNullException("subtype");
            }

            IXidMLNode root = GetRootXidMLNode();

            // does it exist?
            string xpath = "./SubType";
            IXidMLNode subTypeNode = root.SelectSingleNode(xpath);
            // An existing 'SubType' is overwritten in place.
            if (subTypeNode != null)
            {
                subTypeNode.SetValue(subtype.ToString());
            }
            else
            {
                // A new 'SubType' goes before Properties or Content. Failing that, it goes after
                // Type, then after the later header elements in reverse schema order, and finally
                // it becomes the first child.
                xpath = "./Properties";
                IXidMLNode propertiesNode = root.SelectSingleNode(xpath);
                if (propertiesNode != null)
                {
                    // Properties and Content are checked before Type, so a root holding Type and
                    // Content gets SubType straight before Content. If Type is the element before
                    // Content, that puts SubType right after Type.
                    propertiesNode.InsertBefore("SubType", subtype);
                }
                else
                {
                    xpath = "./Content";
                    IXidMLNode contentNode = root.SelectSingleNode(xpath);

                    if (contentNode != null)
                    {
                        contentNode.InsertBefore("SubType", subtype);
                    }
                    else
                    {
                        IXidMLNode typeNode = root.SelectSingleNode("./Type");

                        if (typeNode != null)
                        {
                            typeNode.InsertAfter("SubType", subtype);
                        }
                        else
                        {
                            IXidMLNode sequencingNode = root.SelectSingleNode("./Sequencing");

                            if (sequencingNode != null)
                            {
                                sequencingNode.InsertAfter("SubType", subtype);
                            }
                            else
                            {
                                IXidMLNode placeParametersContiguouslyNode = root.SelectSingleNode("./PlaceParametersContiguously");

                                if (placeParametersContiguouslyNode != null)
                                {
                                    placeParametersContiguouslyNode.InsertAfter("SubType", subtype);
                                }
                                else
                                {
                                    IXidMLNode packageRateNode = root.SelectSingleNode("./PackageRate");

                                    if (packageRateNode != null)
                                    {
                                        packageRateNode.InsertAfter("SubType", subtype);
                                    }
                                    else
                                    {
                                        IXidMLNode referencedToAbsoluteTimeNode = root.SelectSingleNode("./ReferencedToAbsoluteTime");

                                        if (referencedToAbsoluteTimeNode != null)
                                        {
                                            referencedToAbsoluteTimeNode.InsertAfter("SubType", subtype);
                                        }
                                        else
                                        {
                                            IXidMLNode documentationNode = root.SelectSingleNode("./Documentation");

                                            if (documentationNode != null)
                                            {
                                                documentationNode.InsertAfter("SubType", subtype);
                                            }
                                            else
                                            {
                                                // Reached only when no reference element exists, in
                                                // which case 'SubType' becomes the first child,
                                                // ahead of any 'Type' added later.
                                                root.PrependChild("SubType", subtype);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // update our other object..
            this.Update();
        }

        #endregion

        #region 'Properties' element
        /// <summary>
        /// Gets the <see cref="IPackageProperties"/> object.
        /// </summary>
        /// <returns>An <see cref="IPackageProperties"/> object.</returns>
        protected override IPackageProperties GetProperties()
        {
            // Stays null when there is no 'Properties' node, so callers get null rather than an
            // exception.
            IPackageProperties packageProperties = null;

            // get node
            IXidMLNode node = GetPropertiesNode();

            if (node != null)
            {
                // A new properties object is built from the current node on each call, so it
                // reflects the XML as it is at the moment of the call.
                packageProperties = PackagePartFactory.CreateProperties(RootNodeName, node);
                // Must run before the object is returned; without it, edits made through the
                // properties object would not reach this package.
                DoPropertiesHousekeeping(packageProperties);
            }

            return packageProperties;
        }

        private IXidMLNode GetPropertiesNode()
        {
            // Only a direct child named 'Properties' is looked for; one nested deeper is not
            // found.
            IXidMLNode propertiesNode = this.GetRootXidMLNode().SelectSingleNode("./Properties");
            return propertiesNode;
        }
        #endregion

        /// <summary>
        /// Wraps a content 'Location' node as a generic location object for this package type.
        /// </summary>
        internal override IPackageContentLocation CreatePackageLocation(IXidMLNode packageLocation)
        {
            // A null node throws ArgumentNullException instead of failing later on OuterXml.
            if (packageLocation == null)
            {
                throw new ArgumentNullException("packageLocation");
            }

            // The location is built from the node's outer XML string, not from the node object
            // itself.
            IPackageContentLocation packageContentLocation = new GenericPackageContentParameterLocation(packageLocation.OuterXml);

            return packageContentLocation;
        }

        /// <summary>
        /// Builds a parameter mapping for this package from one mapping node, using the XidML
        /// version stored on the package.
        /// </summary>
        protected override IPackageParameterMapping CreateParameterMappingUsingMappingNode(IXidMLNode mappingNode)
        {
            if (mappingNode == null)
            {
                // A null node throws ArgumentNullException, so no mapping is built.
                throw new ArgumentNullException("mappingNode");
            }

            // Passes this package as the mapping's owner along with the node and the stored XidML
            // version.
            GenericParameterMapping genericMapping = new GenericParameterMapping(this, mappingNode, this.mXidMLVersion);

            // Runs the base class's housekeeping on the new mapping before it is returned.
            this.DoPackageParameterMappingHouseKeeping(genericMapping);

            return genericMapping;
        }

        /// <summary>
        /// Expects the properties object to be a GenericPackageProperties. It records this package
        /// as the parent and sets UpdatePropertiesDelegate as the callback, so that each Update on
        /// the properties object calls back into this package.
        /// </summary>
        private void DoPropertiesHousekeeping(IPackageProperties properties)
        {
            (properties as GenericPackageProperties).StoreParentComponent(this);
            (properties as GenericPackageProperties).UpdateDelegate = new PropertiesUpdateDelegate(this.UpdatePropertiesDelegate);
        }
        #endregion
    }
}
