using IXVIVEL.Common.DataTypes;
using IXVIVEL.XML;
using IXVIVEL.XidML.Packages;
using System;
using System.Globalization;
using System.Xml.XPath;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Wraps the Properties element of a CAN bus message package: the identifier and the named hash
    /// binary entries. Every edit made here is pushed to the owning package through UpdateDelegate.
    /// </summary>
    internal class CANBusMessagePackageProperties : XidMLObject, ICANBusMessagePackageProperties
    {
        internal delegate void HashBinaryUpdateDelegate(IHashBinary hashBinary);
        internal delegate void IdentifierUpdateDelegate(ICANBusMessageIdentifier identifier);

        #region [ Member Data ]
        internal Package.PropertiesUpdateDelegate mPropertiesUpdateDelegate = null;
        #endregion

        #region [ Initialisation ]

        internal Package.PropertiesUpdateDelegate UpdateDelegate
        {
            get
            {
                return (mPropertiesUpdateDelegate);
            }
            set
            {
                mPropertiesUpdateDelegate = value;
            }
        }

        /// <summary>
        /// Does nothing until a package has set UpdateDelegate, so edits on a detached properties
        /// object stay local to its own XML.
        /// </summary>
        internal void Update()
        {
            if (UpdateDelegate != null)
            {
                UpdateDelegate(this);
            }
        }

        /// <summary>
        /// ctor
        /// </summary>
        internal CANBusMessagePackageProperties()
        {
            // The parameterless form starts from the descriptor's default XML for a CAN bus
            // message package.
            string XML = mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(PackageTypes.CANBusMesage).GetDefaultXML();
            InitialiseWithXML(XML);
        }
        internal CANBusMessagePackageProperties(string XML)
        {
            InitialiseWithXML(XML);
        }

        /// <summary>
        /// Ctor - duplicates the syntax of the  XML constructor.
        /// </summary>
        /// <param name="navigator"></param>
        internal CANBusMessagePackageProperties(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            // Ensure that we don't modify the navigators state by saving it now, and restoring it after we have initialised
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            // The navigator belongs to the caller, so its position is saved here and restored once
            // the XML has been copied out.
            navigatorHelper.SaveState(navigator);

            // Ensure we are dealing with the expected Xid type
            if (navigator.Name != "Properties")
            {
                throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture,
                                                                 "Not a 'Properties' element"));
            }

            // Initialise with the XML - ensure that we use the navigator's OuterXML to initialise XidMLObject. 
            InitialiseWithXML(navigator.OuterXml);
            navigatorHelper.ResetState(navigator);
        }

        /// <summary>
        /// Ctor - generally only used by the XidMLFactory and ourselves. Create a new instance 
        /// of this class from an an IXidMLNode.
        /// </summary>
        /// <param name="rootXidMLNode"></param>
        internal CANBusMessagePackageProperties(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            // The 'as' cast gives null for any IXidMLNode that is not an XidMLNode, and the next
            // line then throws NullReferenceException rather than a processing exception.
            XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;

            // Ensure that we don't modify the navigators state by saving it now, and restoring it after we have initialised
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(navigator);

            // Ensure that we are dealing with the expected Xid type
            if (navigator.Name != "Properties")
            {
                throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture,
                                                                 "Not a 'Properties' element"));
            }

            // Initialise with the XML - ensure that we use the navigator's OuterXML to initialise XidMLObject. 
            InitialiseWithXML(navigator.OuterXml);
            navigatorHelper.ResetState(navigator);
        }

        #endregion

        #region [ ICANBusMessagePackageProperties ]

        public ICANBusMessageIdentifier Identifier
        {
            get
            {
                return (GetIdentifier());
            }
        }

        public IHashBinaryCollection HashBinaries
        {
            get
            {
                return (GetHashBinaries());
            }
        }

        /// <summary>
        /// The offset argument is not used; the entry stores only a name and a value. A duplicate
        /// or empty name is rejected by HashBinaryHelper before anything is written.
        /// </summary>
        public IHashBinary AddHashBinary(string name, string value, IPackageContentLocation offset)
        {
            // The returned object holds its own XML copy, so the housekeeping below links it back
            // to this object; later edits to it then reach this document.
            IHashBinary hashBinary = HashBinaryHelper.AddHashBinary(GetRootXidMLNode(), name, value);
            // Housekeeping has to come before the object is returned, or edits made through the
            // returned entry would never be written back.
            DoHashBinaryHousekeeping(hashBinary);
            Update();
            return (hashBinary);
        }

        public IHashBinary GetHashBinary(string name)
        {
            // Throws NonExistentHashBinaryException when no entry has this name.
            IHashBinary hashBinary = HashBinaryHelper.GetHashBinary(GetRootXidMLNode(), name);
            DoHashBinaryHousekeeping(hashBinary);
            return (hashBinary);
        }

        public void RemoveHashBinary(string name)
        {
            // Throws NonExistentHashBinaryException for an unknown name, and in that case Update
            // is never reached.
            HashBinaryHelper.RemoveHashBinary(GetRootXidMLNode(), name);
            Update();
        }

        public bool HashBinaryExists(string name)
        {
            return (HashBinaryHelper.HashBinaryExists(GetRootXidMLNode(), name));
        }

        #endregion

        #region [ Implementation ]

        /// <summary>
        /// Links a detached HashBinary to this object: its parent component, when there is one, and
        /// an update callback that writes its XML back here. The HashBinary casts throw on any
        /// other IHashBinary implementation.
        /// </summary>
        private void DoHashBinaryHousekeeping(IHashBinary hashBinary)
        {
            if (null != GetParentComponent())
            {
                (hashBinary as HashBinary).StoreParentComponent(GetParentComponent());
            }
            (hashBinary as HashBinary).UpdateDelegate = new HashBinaryUpdateDelegate(UpdateHashBinary);
        }

        /// <summary>
        /// Hash binaries.
        /// </summary>
        /// <returns></returns>
        private IHashBinaryCollection GetHashBinaries()
        {
            // Each entry in the collection is a separate object, so each one needs the callback
            // before it is handed out.
            IHashBinaryCollection hashBinaries = HashBinaryHelper.GetHashBinaries(GetRootXidMLNode());

            // Do some house keeping
            foreach (IHashBinary hashBinary in hashBinaries)
            {
                DoHashBinaryHousekeeping(hashBinary);
            }

            return (hashBinaries);
        }

        /// <summary>
        /// The callback a HashBinary calls after an edit. It finds the stored entry by the entry's
        /// current name and swaps in the edited XML.
        /// </summary>
        internal void UpdateHashBinary(IHashBinary hashBinary)
        {
            if (hashBinary == null)
            {
                throw new ArgumentNullException("hashBinary");
            }
            IXidMLNode rootPropertiesNode = GetRootXidMLNode();
            IXidMLNode updatedNode = (hashBinary as HashBinary).GetRootXidMLNode();
            // The name is quoted through ToXPathLiteral, so names that contain quote characters
            // still form a valid query.
            string xpathQuery = String.Format("./HashBinary[Name[.={0}]]", HashBinaryHelper.ToXPathLiteral(hashBinary.Name));
            // If the name itself was edited, this lookup uses the new name, so it misses the
            // stored entry and throws below.
            IXidMLNode oldNode = rootPropertiesNode.SelectSingleNode(xpathQuery);

            // Exists ?
            if (null != oldNode)
            {
                // NOTE: We do no know if ReplaceSelf() was successful...

                oldNode.ReplaceSelf(updatedNode);
                Update();
            }
            else
            {
                // The exception message is just the XPath query that failed to match.
                throw new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, xpathQuery));
            }
        }

        /// <summary>
        /// Identifier.
        /// </summary>
        /// <returns></returns>
        private ICANBusMessageIdentifier GetIdentifier()
        {
            // Every read builds a new identifier object. Its callback is set here, so edits
            // made through Identifier are written back to this object.
            IXidMLNode node = GetNodeAtXPath("./Identifier");

            if (null != node)
            {
                ICANBusMessageIdentifier identifier = new CANBusMessageIdentifier(node);
                DoIdentifierHousekeeping(identifier);
                return (identifier);
            }
            else
            {
                throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "./Identifier"));
            }
        }

        private void UpdateIdentifier(ICANBusMessageIdentifier identifier)
        {
            // Do some checks
            if (identifier == null)
            {
                throw new ArgumentNullException("identifier");
            }
            // The callback for identifier edits. It replaces the identifier element with the
            // edited identifier's root node.
            IXidMLNode rootPropertiesNode = GetRootXidMLNode();
            IXidMLNode updatedNode = (identifier as XidMLObject).GetRootXidMLNode();
            string xpathQuery = String.Format("./Identifier");
            IXidMLNode oldNode = rootPropertiesNode.SelectSingleNode(xpathQuery);

            // Exists ?
            if (null != oldNode)
            {
                // NOTE: We do no know if ReplaceSelf() was successful...

                oldNode.ReplaceSelf(updatedNode);
                Update();
            }
            else
            {
                throw new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, xpathQuery));
            }

        }

        internal void UpdateIdentifierDelegate(ICANBusMessageIdentifier identifier)
        {
            UpdateIdentifier(identifier);
        }

        /// <summary>
        /// Gives an identifier the same parent and write-back link that DoHashBinaryHousekeeping
        /// gives a hash binary.
        /// </summary>
        private void DoIdentifierHousekeeping(ICANBusMessageIdentifier identifier)
        {
            if (null != GetParentComponent())
            {
                (identifier as CANBusMessageIdentifier).StoreParentComponent(GetParentComponent());
            }
            (identifier as CANBusMessageIdentifier).UpdateDelegate = new IdentifierUpdateDelegate(UpdateIdentifierDelegate);
        }
        #endregion
    }
}
