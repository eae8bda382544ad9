using System;
using System.Xml.XPath;
using IXVIVEL.XML;
using System.Globalization;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML
{
    // Represents an iNET-X  Block Package properties.
    internal class iNetXBlockPackageProperties : iNetXPackageProperties, IiNetXBlockPackageProperties
    {

        /// <summary>
        /// The default constructor starts from the descriptor's default XML for a Block package.
        /// </summary>
        internal iNetXBlockPackageProperties() : base()
        {
            string defaultXml = mXidMLDescriptor.GetPackagePartDescriptor().GetPackagePropertiesDescriptor(PackageTypes.xNetBlock).GetDefaultXML();
            InitialiseWithXML(defaultXml);
        }

        // Constructor.
        internal iNetXBlockPackageProperties(string xml)
        {
            InitialiseWithXML(xml);
        }

        // Constructor.
        internal iNetXBlockPackageProperties(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }
            InitialiseWithNavigator(navigator, "Properties");
        }

        // Constructor.
        internal iNetXBlockPackageProperties(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }
            XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;
            InitialiseWithNavigator(navigator, "Properties");
        }

        //
        // Interface - IiNetXBlockPackageTypeProperties
        //
        #region IiNetXBlockPackageTypeProperties Members

        //< Format >
        //  < Block >
        //    < DataType > XMC7 </ DataType >
        //    < BytesPerBlock > 4 </ BytesPerBlock >
        //    < NumberOfBlocks > 20 </ NumberOfBlocks >
        //  </Block>
        //</Format>

        // Get/Set on the data type as a string (eg UINT16).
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
        
        // Get/Set on the number of blocks as an int.
        public int NumberOfBlocks
        {
            get
            {
                return GetNumberOfBlocks();
            }
            set
            {
                SetNumberOfBlocks(value);
            }
        }

        // Get/Set on the Bytes per block an int.
        public int BytesPerBlock
        {
            get
            {
                // Reads Format/Block/BytesPerBlock; the getter's name says package but the value
                // is per block.
                return GetBytesPerPackage();
            }
            set
            {
                SetBytesPerBlock(value);
            }
        }

        // Sets the data type node value, creating the node if it does not exist.
        private void SetDataType(string value)
        {
            IXidMLNode dataTypeNode = this.GetNodeAtXPath("./Format/Block/DataType");
            if (dataTypeNode != null)
            {
                // Simply set the value
                dataTypeNode.Value = value;
            }
            else
            {
                // The DataType does not exist - create it
                IXidMLNode blockNode = this.GetNodeAtXPath("./Format/Block");
                if (blockNode != null)
                {
                    blockNode.AppendChild("DataType", value);
                }
                else
                {
                    throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "'Block' element expected"));
                }
            }
            // Update runs on both the set and the create paths, but not when the Block element is
            // missing, since that throws first.
            Update();
        }

        /// <summary>
        /// Return the data type.  This is the data type as defined in the Word Addressed Part.
        /// </summary>
        private string GetDataType()
        {
            return GetValueAtXPath("./Format/Block/DataType");
        }

        /// <summary>
        /// Return the bytes per package as an integer.
        /// </summary>
        private int GetBytesPerPackage()
        {
            // Throws FormatException if the element text is not an integer, for example a blank
            // BytesPerBlock.
            return int.Parse(this.GetBytesPerPackageAsString());
        }

        // Return the bytes per package as a string.
        private string GetBytesPerPackageAsString()
        {
            return GetValueAtXPath("./Format/Block/BytesPerBlock");
        }

        // Set the bytes per block as an integer
        private void SetBytesPerBlock(int value)
        {
            // The integer is written in the current culture's format.
            SetBytesPerBlockAsString(value.ToString());
        }

        // Set the bytes per block as a string.
        private void SetBytesPerBlockAsString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }
            // BytesPerBlock must already exist; it is not created when missing.
            IXidMLNode bytesPerBlockNode = this.GetNodeAtXPath("./Format/Block/BytesPerBlock");
            if (bytesPerBlockNode != null)
            {
                bytesPerBlockNode.Value = value.ToString();
                Update();
            }
            else
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "'BytesPerBlock' element expected"));
            }
        }

        // Return the number of blocks as an integer.
        private int GetNumberOfBlocks()
        {
            // Throws FormatException if the element text is not an integer.
            return int.Parse(this.GetNumberOfBlocksAsString());
        }

        // Return the number of blocks as a string.
        private string GetNumberOfBlocksAsString()
        {
            return GetValueAtXPath("./Format/Block/NumberOfBlocks");
        }
        
        // Set the number of blocks as an integer
        private void SetNumberOfBlocks(int value)
        {
            // The integer is written in the current culture's format.
            SetNumberOfBlocksAsString(value.ToString());
        }

        // Set the number of blocks from a string.
        private void SetNumberOfBlocksAsString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }
            // NumberOfBlocks must already exist; it is not created when missing.
            IXidMLNode numberOfBlocksNode = this.GetNodeAtXPath("./Format/Block/NumberOfBlocks");
            if (numberOfBlocksNode != null)
            {
                numberOfBlocksNode.Value = value.ToString();
                Update();
            }
            else
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "'NumberOfBlocks' element expected"));
            }
        }
        #endregion
    }
}
