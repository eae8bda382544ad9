using IXVIVEL.Common.DataTypes;
using IXVIVEL.XML;
using System;
using System.Globalization;
using System.Xml.XPath;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Wraps an Identifier element. Its single child element names the frame format, Type2.0A or
    /// Type2.0B, and that element's text holds the identifier value.
    /// </summary>
    internal class CANBusMessageIdentifier : XidMLObject, ICANBusMessageIdentifier
    {
        #region [ Member Data ]
        internal CANBusMessagePackageProperties.IdentifierUpdateDelegate mIdentifierUpdateDelegate = null;
        #endregion

        #region [ Constructor ]

        internal CANBusMessageIdentifier()
        {
            // The default is a Type2.0A identifier with an empty value.
            string XML = "<Identifier>";
            XML += "<Type2.0A>";
            XML += "<Value/>";
            XML += "</Type2.0A>";
            XML += "</Identifier>";
            InitialiseWithXML(XML);
        }

        /// <summary>
        /// Ctor - Generally only used by the XidMLFactory and ourselves and initialised with an XML string.
        /// </summary>
        /// <param name="xml"></param>
        internal CANBusMessageIdentifier(string xml)
        {
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Ctor - duplicates the syntax of the  XML constructor.
        /// </summary>
        /// <param name="navigator"></param>
        internal CANBusMessageIdentifier(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            // Ensure that we don't modify the navigators state by saving it now, and restoring it after we have initialised
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(navigator);

            // Ensure that we are dealing with the expected Xid type
            if (navigator.Name != "Identifier")
            {
                throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture,
                                                                 "Not an 'Identifier' element"));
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
        internal CANBusMessageIdentifier(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            // The 'as' cast gives null for a non-XidMLNode, so the null check further down comes
            // too late to catch it: SaveState has already received the null navigator.
            XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;

            // Ensure that we don't modify the navigators state by saving it now, and restoring it after we have initialised
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(navigator);

            // Ensure that we are dealing with the expected Xid type
            if ((navigator == null) || (navigator.Name != "Identifier"))
            {
                throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture,
                                                                 "Not an 'Identifier' element"));
            }

            // Initialise with the XML - ensure that we use the navigator's OuterXML to initialise XidMLObject. 
            InitialiseWithXML(navigator.OuterXml);
            navigatorHelper.ResetState(navigator);
        }

        #endregion

        #region [ Update ]

        internal CANBusMessagePackageProperties.IdentifierUpdateDelegate UpdateDelegate
        {
            get
            {
                return (mIdentifierUpdateDelegate);
            }
            set
            {
                mIdentifierUpdateDelegate = value;
            }
        }

        /// <summary>
        /// Sends this identifier back to its owner through the callback. Without a callback the
        /// change stays only in this object's XML.
        /// </summary>
        internal void Update()
        {
            if (UpdateDelegate != null)
            {
                UpdateDelegate(this);
            }

        }
        #endregion

        #region [ ICANBusMessageIdentifier ]

        public CANBusIdentifierTypes Type
        {
            get { return (GetMessageType()); }
        }

        public string Value
        {
            get { return (GetValue()); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Changing the format means renaming the child element. The old element is deleted and a
        /// new one is appended with the value. An empty or null value throws before anything is
        /// changed.
        /// </summary>
        public void SetMessageValue(CANBusIdentifierTypes type, string value)
        {
            if (String.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }
            IXidMLNode typeNode = GetIdentifierTypeNode();
            if (typeNode != null)
            {
                string originalType = typeNode.NodeName;
                // A child with any other element name falls through both branches, but Update
                // still runs.
                if (type == CANBusIdentifierTypes.Type2_0A)
                {
                    if (originalType.Equals("Type2.0A"))
                    {
                        // no need to change the node title
                        typeNode.Value = value;
                    }
                    else if (originalType.Equals("Type2.0B"))
                    {
                        // the node title also needs to be changed
                        typeNode.DeleteSelf();
                        GetRootXidMLNode().AppendChild("Type2.0A", value);
                    }
                }
                else if (type == CANBusIdentifierTypes.Type20B)
                {
                    if (originalType.Equals("Type2.0A"))
                    {
                        // the node title also needs to be changed
                        typeNode.DeleteSelf();
                        GetRootXidMLNode().AppendChild("Type2.0B", value);
                    }
                    else if (originalType.Equals("Type2.0B"))
                    {
                        // no need to change the node title
                        typeNode.Value = value;
                    }
                }
            }
            else
            {
                throw new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, "Identifier 'Type' element expected"));
            }
            Update();
        }

        /// <summary>
        /// Any child element name other than Type2.0A is read as Type2.0B.
        /// </summary>
        private CANBusIdentifierTypes GetMessageType()
        {
            // Direct sub node of Identifier - '<Type>'
            IXidMLNode identifierTypeNode = GetIdentifierTypeNode();

            if (identifierTypeNode != null)
            {
                if (identifierTypeNode.NodeName.Equals("Type2.0A"))
                {
                    return CANBusIdentifierTypes.Type2_0A;
                }
                else
                {
                    return CANBusIdentifierTypes.Type20B;
                }
            }
            else
            {
                throw new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, "Identifier 'Type' element expected"));
            }
        }

        /// <summary>
        /// No check is made on the value; null or empty is written as it is, unlike
        /// SetMessageValue.
        /// </summary>
        private void SetValue(string value)
        {
            // Direct sub node of Identifier - '<Type>' e.g <Type2.0A>
            IXidMLNode identifierTypeNode = GetIdentifierTypeNode();

            if (identifierTypeNode != null)
            {
                identifierTypeNode.Value = value;
            }
            else
            {
                throw new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, "Identifier 'Type' element expected"));
            }
            Update();

        }

        private string GetValue()
        {
            // Direct sub node of Identifier - '<Type>' e.g <Type2.0A>
            IXidMLNode identifierTypeNode = GetIdentifierTypeNode();

            if (identifierTypeNode != null)
            {
                return (identifierTypeNode.Value);
            }
            else
            {
                throw new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, "Identifier 'Type' element expected"));
            }
        }

        /// <summary>
        /// Get the direct sub node of Identifier.
        /// </summary>
        /// <returns></returns>
        private IXidMLNode GetIdentifierTypeNode()
        {
            // Direct sub node of Identifier - '<Type>' e.g <Type2.0A>
            return (GetNodeAtXPath("./*[1]"));
        }

        #endregion
    }
}
