using System;
using System.Xml.XPath;
using IXVIVEL.XML;
using System.Globalization;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML
{
    // Represents an iNET-X  Parser Aligned package properties.
    internal class iNetXParserAlignedPackageProperties : iNetXPackageProperties, IiNetXParserAlignedPackageProperties
    {

        /// <summary>
        /// The default constructor starts from the descriptor's default XML for a parser-aligned
        /// package.
        /// </summary>
        internal iNetXParserAlignedPackageProperties() : base()
        {
            string defaultXml = mXidMLDescriptor.GetPackagePartDescriptor().GetPackagePropertiesDescriptor(PackageTypes.xNetParserAligned).GetDefaultXML();
            InitialiseWithXML(defaultXml);
        }

        // Constructor.
        internal iNetXParserAlignedPackageProperties(string xml)
        {
            InitialiseWithXML(xml);
        }

        // Constructor.
        internal iNetXParserAlignedPackageProperties(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }
            InitialiseWithNavigator(navigator, "Properties");
        }

        // Constructor.
        internal iNetXParserAlignedPackageProperties(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }
            XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;
            InitialiseWithNavigator(navigator, "Properties");
        }

        //
        // Interface - IiNetXParserAlignedPackageTypeProperties
        //
        #region IiNetXParserAlignedPackageTypeProperties Members

        //< Format >
        //  < ParserAligned >
        //    < DataType > XMC7 </ DataType >
        //    < TargetSizeInBytes > 120 </ TargetSizeInBytes >
        //  </ParserAligned>
        //</Format>

        /// <summary>
        /// The data type represented by the package, eg UINT16.
        /// </summary>
        public string DataType
        {
            get
            {
                return GetDataType();
            }
            set
            {
                SetDataType(value);
            }
        }

        /// <summary>
        /// The number of bytes for the entire package.
        /// </summary>
        public int TargetSizeInBytes
        {
            get
            {
                return GetTargetSizeInBytes();
            }
            set
            {
                SetTargetSizeInBytes(value);
            }
        }

        /// <summary>
        /// Set the DataType to use.
        /// </summary>
        /// <param name="value"></param>
        private void SetDataType(string value)
        {
            // Empty input throws ArgumentNullException as well as null.
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }
            // DataType must already exist; unlike the Block properties, it is not created when
            // missing.
            IXidMLNode dataTypeNode = this.GetNodeAtXPath("./Format/ParserAligned/DataType");
            if (dataTypeNode != null)
            {
                dataTypeNode.Value = value.ToString();
                Update();
            }
            else
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "'DataType' element expected"));
            }
        }

        /// <summary>
        /// Return the data type.  This is the data type as defined in the Word Addressed Part.
        /// </summary>
        /// <returns></returns>
        private string GetDataType()
        {
            return GetValueAtXPath("./Format/ParserAligned/DataType");
        }

        /// <summary>
        /// Return the target size in bytes as an integer.
        /// </summary>
        private int GetTargetSizeInBytes()
        {
            // Throws FormatException if the element text is not an integer; a missing element
            // depends on what GetValueAtXPath returns.
            return Int32.Parse(this.GetTargetSizeInBytesAsString());
        }

        // Return the target size in bytes as a string.
        private string GetTargetSizeInBytesAsString()
        {
            return GetValueAtXPath("./Format/ParserAligned/TargetSizeInBytes");
        }

        /// <summary>
        /// Set the target size in bytes.
        /// </summary>
        private void SetTargetSizeInBytes(int value)
        {
            // The integer is written in the current culture's format.
            SetTargetSizeInBytesAsString(value.ToString());
        }

        // Set the Target Size in Bytes as a string
        private void SetTargetSizeInBytesAsString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }
            // TargetSizeInBytes must already exist; it is not created when missing.
            IXidMLNode targetSizeInBytesNode = this.GetNodeAtXPath("./Format/ParserAligned/TargetSizeInBytes");
            if (targetSizeInBytesNode != null)
            {
                targetSizeInBytesNode.Value = value.ToString();
                Update();
            }
            else
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "'TargetSizeInBytes' element expected"));
            }
        }

        #endregion
    }
}
