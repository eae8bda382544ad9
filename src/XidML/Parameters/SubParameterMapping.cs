using System;
using System.Globalization;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.Common.DataTypes.XidML;
using IXVIVEL.XidML.Descriptors.Builder;

namespace IXVIVEL.XidML.Parameters
{
    /// <summary>
    /// Maps a sub-parameter into a bit position of its parent parameter, reading and writing the
    /// mapping's XML element.
    /// </summary>
    internal class SubParameterMapping : XidMLObject, ISubParameterMapping
    {
        /// <summary>
        /// The m parameter mapping update delegate
        /// </summary>
        internal Parameter.SubParameterMappingUpdateDelegate mParameterMappingUpdateDelegate = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="SubParameterMapping"/> class.
        /// </summary>
        /// <param name="parentParameter">The parent parameter.</param>
        /// <param name="xml">The XML.</param>
        internal SubParameterMapping(IParameter parentParameter, string xml)
        {
            // The parent must be set before initialising, because Parameter and the Offset check
            // read it.
            this.mParentComponent = parentParameter;
            this.InitialiseWithXML(xml);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SubParameterMapping"/> class.
        /// </summary>
        /// <param name="parentParameter">The parent parameter.</param>
        /// <param name="rootXidMLNode">The root xid ML node.</param>
        internal SubParameterMapping(IParameter parentParameter, IXidMLNode rootXidMLNode)
        {
            this.mParentComponent = parentParameter;
            this.InitialiseWithNavigator(((XidMLNode)rootXidMLNode).RootNavigator);
        }

        /// <summary>
        /// Gets or sets the update delegate.
        /// </summary>
        /// <value>
        /// The update delegate.
        /// </value>
        internal Parameter.SubParameterMappingUpdateDelegate UpdateDelegate
        {
            get
            {
                return this.mParameterMappingUpdateDelegate;
            }
            set
            {
                this.mParameterMappingUpdateDelegate = value;
            }
        }

        /// <summary>
        /// Updates this instance.
        /// </summary>
        internal void Update()
        {
            // Every change to the XML calls this, so the owner is notified only when a delegate
            // has been set; with none, edits stay local.
            if (this.UpdateDelegate != null)
            {
                this.UpdateDelegate(this);
            }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get
            {
                return this.GetParameterName();
            }
        }

        /// <summary>
        /// Gets the parameter.
        /// </summary>
        /// <value>
        /// The parameter.
        /// </value>
        public IParameter Parameter
        {
            get
            {
                return this.GetParameter();
            }
        }

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        /// <value>
        /// The offset.
        /// </value>
        /// <exception cref="ArgumentException">
        /// Offset {0} of {1} is out of bound of {2}
        /// </exception>
        public int Offset
        {
            get
            {
                return this.GetOffset();
            }
            set
            {
                IParameter parameterParent = (IParameter)this.GetParentComponent();
                // A parameter without a size counts as 16 bits, for both parent and child.
                int parentParameterSize = parameterParent.SizeInBits ?? SchemaDefaults.ParameterSchemaDefaults.SizeInBits;
                int parameterSize = Parameter.SizeInBits ?? SchemaDefaults.ParameterSchemaDefaults.SizeInBits;
                
                // The sub-parameter must end within the parent: with a 16-bit parent, an 8-bit
                // child accepts offsets up to 8, and 9 is rejected. Negative offsets pass this
                // check.
                if ((parameterSize + value) > parentParameterSize)
                {
                    throw new ArgumentException(string.Format("Offset {0} of {1} is out of bound of {2}", value, this.Parameter.Name, parameterParent.Name));
                }
                
                // Writing happens only after the bound check, so a rejected offset leaves the XML
                // unchanged.
                this.SetOffset(value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is reference.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is reference; otherwise, <c>false</c>.
        /// </value>
        public bool IsReference
        {
            get
            {
                return this.GetIsReference();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is reference.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is reference; otherwise, <c>false</c>.
        /// </value>
        private bool GetIsReference()
        {
            return this.GetRootXidMLNode().NodeExists("./ParameterReference");
        }

        #region -Helpers-

        /// <summary>
        /// Sets the parity.
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetParity(ParityValues? value)
        {
            this.SetParityAsString(ParityHelper.ConvertParityValueToAString(value));
        }

        /// <summary>
        /// Sets the parity as string.
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetParityAsString(string value)
        {
            // A null or empty string, such as for a null parity value, removes the Parity element
            // instead of writing an empty one.
            if (string.IsNullOrEmpty(value))
            {
                this.RemoveParity();
            }
            else
            {
                IXidMLNode parityNode = this.GetRootXidMLNode().SelectSingleNode("./Parity");
                if (parityNode != null)
                {
                    parityNode.Value = value.ToString();
                }
                else
                {
                    // Parity is inserted after MostSignificantBit, else after NumberOfDataBits,
                    // else as the first child, so the element keeps its place in the schema order.
                    IXidMLNode msbNode = this.GetRootXidMLNode().SelectSingleNode("MostSignificantBit");
                    if (msbNode != null)
                    {
                        msbNode.InsertAfter("Parity", value);
                    }
                    else
                    {
                        IXidMLNode node = this.GetRootXidMLNode().SelectSingleNode("NumberOfDataBits");
                        if (node != null)
                        {
                            node.InsertAfter("Parity", value);
                        }
                        else
                        {
                            this.GetRootXidMLNode().PrependChild("Parity", value);
                        }
                    }
                }
                // The update is raised both when an existing Parity value changes and when a new
                // one is inserted.
                this.Update();
            }
        }

        /// <summary>
        /// Removes the parity.
        /// </summary>
        private void RemoveParity()
        {
            IXidMLNode parityNode = this.GetRootXidMLNode().SelectSingleNode("./Parity");
            // Removing parity when none exists does nothing and raises no update.
            if (parityNode != null)
            {
                parityNode.DeleteSelf();
                this.Update();
            }
        }

        /// <summary>
        /// Gets the parameter.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="IXVIVEL.XidML.XidMLProcessingException">'Parameter' element expected</exception>
        private IParameter GetParameter()
        {
            IParameter parameter = null;
            IXidMLNode node = this.GetRootXidMLNode().SelectSingleNode("./Parameter/@Name");
            if (node != null)
            {
                // An inline Parameter must exist as a child of the parent; a missing parent or an
                // unknown name throws.
                if (this.mParentComponent != null && ((IParameter)this.mParentComponent).ChildParameterInstanceExists(node.Value))
                {
                    parameter = ((IParameter)this.mParentComponent).GetChildParameter(node.Value);
                }
                else
                {
                    throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "'Parameter' element expected"));
                }
            }
            else
            {
                node = this.GetRootXidMLNode().SelectSingleNode("./ParameterReference");
                if (node != null)
                {
                    // A reference is looked up in the parent's file; if the file is null or holds
                    // no such parameter, this returns null rather than throwing.
                    IXidMLFile file = ((IParameter)this.mParentComponent).GetParentXidMLFile();
                    if (file != null && file.ParameterExists(node.Value))
                    {
                        parameter = file.GetNamedParameter(node.Value);
                    }
                }
                else
                {
                    throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "'Parameter' or 'ParameterReference' element expected"));
                }
            }
            return parameter;
        }

        /// <summary>
        /// Gets the offset.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="IXVIVEL.XidML.XidMLProcessingException">
        /// '{0}' is not a valid intager
        /// or
        /// 'Offset_Bits' element expected
        /// </exception>
        private int GetOffset()
        {
            int offset = 0;
            string value = this.GetRootXidMLNode().SelectNodeValue("./Location/Offset_Bits");
            if (!string.IsNullOrEmpty(value))
            {
                // Parsing uses the current culture; any non-integer text throws rather than
                // defaulting to zero.
                if (!int.TryParse(value, out offset))
                {
                    throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "'{0}' is not a valid intager", value));
                }
            }
            else
            {
                // A missing or empty Offset_Bits is an error; there is no default offset.
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "'Offset_Bits' element expected"));
            }
            return offset;
        }

        /// <summary>
        /// Sets the offset.
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetOffset(int value)
        {
            IXidMLNode node = this.GetRootXidMLNode();
            IXidMLNode offsetNode = node.SelectSingleNode("./Location/Offset_Bits");
            if (offsetNode != null)
            {
                offsetNode.Value = value.ToString();
            }
            else
            {
                // Location is created when absent, so a first write builds Location/Offset_Bits.
                IXidMLNode childNode = node.SelectSingleNode("./Location");
                if (childNode == null)
                {
                    childNode = node.AppendChild("Location");
                }
                childNode.AppendChild("Offset_Bits", value.ToString());
            }
            this.Update();
        }

        /// <summary>
        /// Gets the name of the parameter.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="IXVIVEL.XidML.XidMLProcessingException">Expecting a 'Parameter' or 'ParameterReference' element</exception>
        private string GetParameterName()
        {
            string name;
            // Parameter/@Name takes precedence over ParameterReference when both are present,
            // matching GetParameter.
            IXidMLNode node = this.GetRootXidMLNode().SelectSingleNode("./Parameter/@Name");
            if (node != null)
            {
                name = node.Value;
            }
            else
            {
                node = this.GetRootXidMLNode().SelectSingleNode("./ParameterReference");
                if (node != null)
                {
                    name = node.Value;
                }
                else
                {
                    throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Expecting a 'Parameter' or 'ParameterReference' element"));
                }
            }
            return name;
        }

        #endregion
    }
}
