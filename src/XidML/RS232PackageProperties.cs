using System;
using System.Linq;
using System.Xml.XPath;
using System.Globalization;

using IXVIVEL.XML;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Packages;


namespace IXVIVEL.XidML
{
    #region RS232 PROPERTIES
    /// <summary>
    /// Represents an RS232 package type properties object.
    /// </summary>
    /// <seealso cref="IXVIVEL.XidML.XidMLObject" />  
    /// <seealso cref="IXVIVEL.XidML.IRS232PackageProperties" />
    internal class RS232PackageProperties : XidMLObject, IRS232PackageProperties
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RS232PackageProperties"/> class.
        /// </summary>
        internal RS232PackageProperties()
            : base()
        {
            // Default XML for the RS232 package type supplies the required Properties structure.
            var NodeAsString = mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(PackageTypes.RS232Basic).GetDefaultXML();

            InitialiseWithXML(NodeAsString);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RS232PackageProperties"/> class.
        /// </summary>
        /// <param name="XML">The XML.</param>
        internal RS232PackageProperties(string XML)
        {
            InitialiseWithXML(XML);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RS232PackageProperties"/> class.
        /// </summary>
        /// <param name="navigator">The navigator.</param>
        /// <exception cref="System.ArgumentNullException">navigator</exception>
        /// <exception cref="XidMLProcessingException"></exception>
        internal RS232PackageProperties(XPathNavigator navigator)
        {
            #region CODE GUARDS
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }
            #endregion

            var helper = new XMLNavigatorHelper();
            helper.SaveState(navigator);

            // Unlike the location constructors, the element name is checked directly on the
            // navigator instead of through Select.
            if (navigator.Name != @"Properties")
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture, @"Not a 'Properties' element {0}", string.Empty));
            }

            InitialiseWithXML(navigator.OuterXml);
            helper.ResetState(navigator);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RS232PackageProperties"/> class.
        /// </summary>
        /// <param name="rootXidMLNode">The root xid ml node.</param>
        /// <exception cref="System.ArgumentNullException">rootXidMLNode</exception>
        /// <exception cref="XidMLProcessingException"></exception>
        internal RS232PackageProperties(IXidMLNode rootXidMLNode)
        {
            #region CODE GUARDS
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }
            #endregion

            // Only XidMLNode instances work here; any other IXidMLNode gives a null navigator and
            // fails on the next line.
            var navigator = (rootXidMLNode as XidMLNode).RootNavigator;

            var helper = new XMLNavigatorHelper();
            helper.SaveState(navigator);

            if (navigator.Name != @"Properties")
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture, @"Not a 'Properties' element {0}", string.Empty));
            }

            InitialiseWithXML(navigator.OuterXml);
            helper.ResetState(navigator);
        }

        internal Package.PropertiesUpdateDelegate mPropertiesUpdateDelegate = null;

        /// <summary>
        /// Gets or sets the update delegate.
        /// </summary>
        /// <value>
        /// The update delegate.
        /// </value>
        internal Package.PropertiesUpdateDelegate UpdateDelegate
        {
            get { return mPropertiesUpdateDelegate; }
            set { mPropertiesUpdateDelegate = value; }
        }


        /// <summary>
        /// Handler for Updating identifier
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        internal void UpdateSequenceIdentifierDelegate(IRS232SequenceIdentifier identifier)
        {
            // Transmogrify call
            UpdateSequenceIdentifier(identifier);
        }

        /// <summary>
        /// Called when any properties node changes
        /// </summary>
        internal void Update()
        {
            if (UpdateDelegate != null)
            {
                // Tells the owning package that the properties XML changed so it can copy it into
                // the package.
                UpdateDelegate(this);
            }
        }


        /// <summary>
        /// Gets or sets the bytes per package.
        /// </summary>
        /// <value>
        /// The bytes per package.
        /// </value>
        public int? BytesPerPackage
        {
            get { return GetBytesPerPackage(); }
            set { SetBytesPerPackage(value); }
        }

        /// <summary>
        /// Checks if bytes per package is set
        /// </summary>
        public bool HasBytesPerPackage
        {
            get { return GetHasBytesPerPackage(); }
        }

        /// <summary>
        /// Gets the sequence identifier.
        /// </summary>
        /// <value>
        /// The sequence identifier.
        /// </value>
        public IRS232SequenceIdentifier StartIdentifier
        {
            get { return GetStartIdentifier(); }
        }

        /// <summary>
        /// Gets the stop identifier.
        /// </summary>
        /// <value>
        /// The stop identifier.
        /// </value>
        public IRS232SequenceIdentifier EndIdentifier
        {
            get { return GetStopIdentifier(); }
        }

        /// <summary>
        /// Checks if sequence identifier set or not
        /// </summary>
        /// <returns>True if a sequence identifier has been set, false otherwise.</returns>
        public bool HasStartIdentifier
        {
            get { return GetHasStartIdentifier(); }
        }

        /// <summary>
        /// Checks if stop identifier set or not
        /// </summary>
        /// <returns>True if a stop identifier has been set, false otherwise.</returns>
        public bool HasStopIdentifier
        {
            get { return GetHasStopIdentifier(); }
        }

        /// <summary>
        /// Adds a start identifier block to the XML.
        /// </summary>
        public void AddStartIdentifier()
        {
            if (HasStartIdentifier == false)
            {
                // NB: Placeholder only for now
                var Node = GetRootXidMLNode().AppendChild(@"StartIdentification");
                Update();
            }
            else
            {
                // Only one start identifier is allowed; a second call throws instead of adding a
                // duplicate.
                throw new IdentifierAlreadyExistsException(string.Format(@"A start identifier already exists", CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Adds a stop identifier block to the XML.
        /// </summary>
        /// <returns>
        /// A new stop identifier block.
        /// </returns>
        public void AddStopIdentifier()
        {
            if (HasStopIdentifier == false)
            {
                // NB: Placeholder only for now
                var Node = GetRootXidMLNode().AppendChild(@"StopIdentification");
                Update();
            }
            else
            {
                // Only one stop identifier is allowed; a second call throws instead of adding a
                // duplicate.
                throw new IdentifierAlreadyExistsException(string.Format(@"A stop identifier already exists", CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Gets if BytesPerPackage has been set
        /// </summary>
        /// <returns>True if BytesPerPackage exists, false otherwise</returns>
        private bool GetHasBytesPerPackage()
        {
            return GetNodeAtXPath(@"./BytesPerPackage") != null ? true : false;
        }

        /// <summary>
        /// Gets if stop identifier has been set
        /// </summary>
        /// <returns>True if StopIdentifier exists, false otherwise</returns>
        private bool GetHasStopIdentifier()
        {
            return GetNodeAtXPath(@"./StopIdentification") != null ? true : false;
        }

        /// <summary>
        /// Gets if start identifier has been set
        /// </summary>
        /// <returns>True if StartIdentifier exists, false otherwise</returns>
        private bool GetHasStartIdentifier()
        {
            return GetNodeAtXPath(@"./StartIdentification") != null ? true : false;
        }

        /// <summary>
        /// Gets the stop identifier.
        /// </summary>
        /// <returns></returns>
        private IRS232SequenceIdentifier GetStopIdentifier()
        {
            var StopIdNode = GetStopIdentificationNode();

            // The identifier is built from whatever node is found, which is null when no
            // StopIdentification exists.
            var StopIdentifier = new RS232SequenceIdentifier(StopIdNode);
            // Wires the identifier so that its edits are written back here and passed up to the
            // package.
            DoSequenceIdentifierHousekeeping(StopIdentifier);

            return StopIdentifier;
        }

        /// <summary>
        /// Gets the stop identification node.
        /// </summary>
        /// <returns></returns>
        private IXidMLNode GetStopIdentificationNode()
        {
            return GetNodeAtXPath(@"./StopIdentification");
        }

        /// <summary>
        /// Gets the start identifier.
        /// </summary>
        /// <returns></returns>
        private IRS232SequenceIdentifier GetStartIdentifier()
        {
            var StartIdNode = GetStartIdentificationNode();

            // The identifier is built from whatever node is found, which is null when no
            // StartIdentification exists.
            var StartIdentifier = new RS232SequenceIdentifier(StartIdNode);
            DoSequenceIdentifierHousekeeping(StartIdentifier);

            return StartIdentifier;
        }

        /// <summary>
        /// Gets the start identification node.
        /// </summary>
        /// <returns></returns>
        private IXidMLNode GetStartIdentificationNode()
        {
            return GetNodeAtXPath(@"./StartIdentification");
        }

        /// <summary>
        /// Sets the bytes per package.
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetBytesPerPackage(int? value)
        {
            if (value == null)
            {
                // Setting null deletes the element; the parent is notified only if an element was
                // actually removed.
                var Node = GetBytesPerPackageNode();
                if (Node != null)
                {
                    Node.DeleteSelf();
                    Update();
                }
            }
            else
            {
                SetBytesPerPackageAsString(value.ToString());
            }
        }

        /// <summary>
        /// Sets the bytes per package as string.
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetBytesPerPackageAsString(string value)
        {
            var Node = GetBytesPerPackageNode();
            if (Node != null)
            {
                Node.Value = value;
            }
            else
            {
                // Prepended so that BytesPerPackage comes before the identification elements.
                GetRootXidMLNode().PrependChild(@"BytesPerPackage", value);
            }
            // The parent is notified after both the replace and the insert paths.
            Update();
        }

        /// <summary>
        /// Gets the bytes per package node.
        /// </summary>
        /// <returns></returns>
        private IXidMLNode GetBytesPerPackageNode()
        {
            return GetNodeAtXPath(@"./BytesPerPackage");
        }

        /// <summary>
        /// Gets the bytes per package.
        /// </summary>
        /// <returns></returns>
        private int? GetBytesPerPackage()
        {
            if (string.IsNullOrEmpty(GetBytesPerPackageAsString()) == false)
            {
                // An absent or empty element gives null; non-numeric text makes int.Parse throw.
                return int.Parse(GetBytesPerPackageAsString());
            }

            return null;
        }

        /// <summary>
        /// Gets the bytes per package as string.
        /// </summary>
        /// <returns></returns>
        private string GetBytesPerPackageAsString()
        {
            return GetValueAtXPath(@"./BytesPerPackage");
        }

        /// <summary>
        /// Updates the sequence identifier.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <exception cref="System.ArgumentNullException">source</exception>
        /// <exception cref="XidMLProcessingException"></exception>
        protected virtual void UpdateSequenceIdentifier(IRS232SequenceIdentifier identifier)
        {
            #region CODE GUARDS
            if (identifier == null)
            {
                throw new ArgumentNullException("source");
            }
            #endregion

            var RootNode = GetRootXidMLNode();
            var IdentifierNode = (identifier as XidMLObject).GetRootXidMLNode();
            // The identifier's own root element name, Start- or StopIdentification, decides which
            // child is replaced.
            var XPath = string.Format(@"./{0}", (identifier as XidMLObject).RootXidMLNode.NodeName);
            var Node = RootNode.SelectSingleNode(XPath);

            if (Node != null)
            {
                // Replacing the child and then calling Update passes the identifier's change up to
                // the package.
                Node.ReplaceSelf(IdentifierNode);
                Update();
            }
            else
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, XPath));
            }
        }

        /// <summary>
        /// Do sequence identifier housekeeping
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        private void DoSequenceIdentifierHousekeeping(IRS232SequenceIdentifier identifier)
        {
            // Pass on the contianing component.
            (identifier as XidMLObject).StoreParentComponent(GetParentComponent());
            // Register to hear updates from Id fragment
            (identifier as RS232SequenceIdentifier).UpdateDelegate = UpdateSequenceIdentifierDelegate;
        }

        /// <summary>
        /// Updates the component navigator.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <exception cref="System.ArgumentNullException">component</exception>
        private void UpdateComponentNavigator(IFtiComponent component)
        {
            #region CODE GUARDS
            if (component == null)
            {
                throw new ArgumentNullException("component");
            }
            #endregion

            var SourceRootNode = GetRootXidMLNode();
            var TargetRootNode = (component as XidMLObject).GetRootXidMLNode();
            var XPath = @"./Properties";
            var TargetNode = TargetRootNode.SelectSingleNode(XPath);
            
            if (TargetNode != null)
            {
                // Copies this properties tree over the component's Properties element before
                // telling the component.
                TargetNode.ReplaceSelf(SourceRootNode);
                (component as FtiComponent).Update();
            }
            else
            {
                throw new XidMLProcessingException(XPath);
            }
        }

        /// <summary>
        /// Handles updates from the SequenceIdentifier instance
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        internal delegate void SequenceIdentifierUpdateDelegate(IRS232SequenceIdentifier identifier);

    }
    #endregion
}
