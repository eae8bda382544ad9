using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.XPath;
using IXVIVEL.XidML.SchemaDefaults;

namespace IXVIVEL.XidML.Algorithms
{
    /// <summary>
    /// Edits the operator element of a BooleanSimple algorithm (AND, OR, ...). Each Input child
    /// names a parameter (ParameterReference) or an algorithm argument (ArgumentName) together
    /// with the bit it reads (BitIndex), and an Invert attribute negates that bit. The operator
    /// holds a copy of its element; every edit is handed back through UpdateDelegate.
    /// </summary>
    internal abstract class BooleanOperator : XidMLObject, IBooleanOperator
    {
        private const string ParameterReferenceElementName = "ParameterReference";
        private const string ArgumentNameElementName = "ArgumentName";

        protected SupportedXidMLVersions mXidMLVersion = SupportedXidMLVersions.V3_0_0;

        internal BooleanSimpleAlgorithm.OperatorUpdateDelegate mOperatorUpdateDelegate = null;

        /// <summary>
        /// Builds an operator with no XML; a derived class loads its default XML.
        /// </summary>
        internal BooleanOperator(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            mXidMLVersion = version;
        }

        internal BooleanOperator(string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            mXidMLVersion = version;
            this.InitialiseWithXML(xml);
        }

        internal BooleanOperator(XPathNavigator rootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            mXidMLVersion = version;
            this.InitialiseWithNavigator(rootNavigator);
        }

        /// <summary>
        /// This assumes the node is a XidMLNode, because the cast result is used without a check.
        /// </summary>
        internal BooleanOperator(IXidMLNode rootNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            mXidMLVersion = version;
            this.InitialiseWithNavigator((rootNode as XidMLNode).RootNavigator);
        }

        internal BooleanSimpleAlgorithm.OperatorUpdateDelegate UpdateDelegate
        {
            get { return this.mOperatorUpdateDelegate; }
            set { this.mOperatorUpdateDelegate = value; }
        }

        #region IBooleanOperator Members

        /// <summary>
        /// Each read builds a new collection over the current Input elements.
        /// </summary>
        public IBooleanOperatorInputCollection Inputs
        {
            get { return new BooleanOperatorInputCollection(this.GetInputs()); }
        }

        /// <returns>The input, or null when none has that parameter and bit index</returns>
        public IBooleanOperatorInput GetInput(string inputParameterName, int bitIndex)
        {
            return this.GetInput(ParameterReferenceElementName, inputParameterName, bitIndex);
        }

        /// <returns>The input, or null when none has that argument and bit index</returns>
        public IBooleanOperatorInput GetInputArgument(string argumentName, int bitIndex)
        {
            return this.GetInput(ArgumentNameElementName, argumentName, bitIndex);
        }

        public bool InputExists(string inputParameterName, int bitIndex)
        {
            return this.GetInputNode(ParameterReferenceElementName, inputParameterName, bitIndex) != null;
        }

        public bool InputArgumentExists(string argumentName, int bitIndex)
        {
            return this.GetInputNode(ArgumentNameElementName, argumentName, bitIndex) != null;
        }

        /// <summary>
        /// The input is written without an Invert attribute, so it takes the schema default.
        /// </summary>
        public IBooleanOperatorInput CreateAndAddInput(string inputParameterName, int bitIndex)
        {
            return this.CreateAndAddInput(ParameterReferenceElementName, inputParameterName, bitIndex, null);
        }

        public IBooleanOperatorInput CreateAndAddInput(string inputParameterName, int bitIndex, bool invert)
        {
            return this.CreateAndAddInput(ParameterReferenceElementName, inputParameterName, bitIndex, invert);
        }

        public IBooleanOperatorInput CreateAndAddInputArgument(string argumentName, int bitIndex)
        {
            return this.CreateAndAddInput(ArgumentNameElementName, argumentName, bitIndex, null);
        }

        public void RemoveInput(string inputParameterName, int bitIndex)
        {
            this.RemoveInput(ParameterReferenceElementName, inputParameterName, bitIndex);
        }

        /// <summary>
        /// The input is found again by what it names and its bit index, whichever of parameter or
        /// argument it names.
        /// </summary>
        public void RemoveInput(IBooleanOperatorInput input)
        {
            if (input == null)
                throw new ArgumentNullException("input");
            if (!string.IsNullOrEmpty(input.ParameterReference))
                this.RemoveInput(ParameterReferenceElementName, input.ParameterReference, input.BitIndex);
            else
                this.RemoveInput(ArgumentNameElementName, input.ArgumentName, input.BitIndex);
        }

        public void RemoveInputArgument(string argumentName, int bitIndex)
        {
            this.RemoveInput(ArgumentNameElementName, argumentName, bitIndex);
        }

        #endregion

        /// <summary>
        /// Hands this operator's XML to the owner, when there is one.
        /// </summary>
        internal void Update()
        {
            if (this.UpdateDelegate != null)
                this.UpdateDelegate(this);
        }

        #region Private Methods

        private IBooleanOperatorInput GetInput(string referenceElementName, string name, int bitIndex)
        {
            IBooleanOperatorInput input = null;
            IXidMLNode inputNode = this.GetInputNode(referenceElementName, name, bitIndex);
            if (inputNode != null)
                input = new BooleanOperatorInput(inputNode, this);
            return input;
        }

        /// <summary>
        /// Duplicates are refused, because an input is told apart only by what it names and its
        /// bit index.
        /// </summary>
        private IBooleanOperatorInput CreateAndAddInput(string referenceElementName, string name, int bitIndex, bool? invert)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");
            if (this.GetInputNode(referenceElementName, name, bitIndex) != null)
                throw new DuplicateAlgorithmInputParameterNameException(string.Format(CultureInfo.InvariantCulture,
                    "An input '{0}' with bit index {1} already exists", name, bitIndex));

            var xml = "<Input";
            if (invert.HasValue)
                xml += " Invert=\"" + XmlConvert.ToString(invert.Value) + "\"";
            xml += ">";
            xml += "<" + referenceElementName + ">" + name + "</" + referenceElementName + ">";
            xml += "<BitIndex>" + bitIndex.ToString(CultureInfo.InvariantCulture) + "</BitIndex>";
            xml += "</Input>";
            this.GetRootXidMLNode().AppendXMLTree(xml);
            this.Update();

            return this.GetInput(referenceElementName, name, bitIndex);
        }

        private void RemoveInput(string referenceElementName, string name, int bitIndex)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");
            IXidMLNode inputNode = this.GetInputNode(referenceElementName, name, bitIndex);
            if (inputNode == null)
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture,
                    "No input '{0}' with bit index {1} exists", name, bitIndex));
            inputNode.DeleteSelf();
            this.Update();
        }

        private IXidMLNode GetInputNode(string referenceElementName, string name, int bitIndex)
        {
            string selector = string.Format(CultureInfo.InvariantCulture, "./Input[{0}[.='{1}'] and BitIndex[.={2}]]",
                referenceElementName, name, bitIndex);
            return this.GetRootXidMLNode().SelectSingleNode(selector);
        }

        private IList<IBooleanOperatorInput> GetInputs()
        {
            IList<IBooleanOperatorInput> inputs = new List<IBooleanOperatorInput>();
            XPathNodeIterator iterator = this.GetXPathNavigator().Select("./Input");
            while (iterator.MoveNext())
            {
                // Each input gets its own navigator, because the iterator moves the one it
                // returns.
                inputs.Add(new BooleanOperatorInput(new XidMLNode(iterator.Current.Clone()), this));
            }
            return inputs;
        }

        #endregion
    }

    /// <summary>
    /// One Input element of a boolean operator. Edits change the operator's XML and are handed
    /// on through the operator.
    /// </summary>
    internal class BooleanOperatorInput : IBooleanOperatorInput
    {
        private readonly IXidMLNode mInputNode;
        private readonly BooleanOperator mBooleanOperator;

        internal BooleanOperatorInput(IXidMLNode inputNode, BooleanOperator booleanOperator)
        {
            if (inputNode == null)
                throw new ArgumentNullException("inputNode");
            mInputNode = inputNode;
            mBooleanOperator = booleanOperator;
        }

        public string ParameterReference
        {
            get { return mInputNode.SelectNodeValue("./ParameterReference"); }
            set { this.SetReference("ParameterReference", value); }
        }

        public string ArgumentName
        {
            get { return mInputNode.SelectNodeValue("./ArgumentName"); }
            set { this.SetReference("ArgumentName", value); }
        }

        /// <summary>
        /// A missing BitIndex reads as 0.
        /// </summary>
        public int BitIndex
        {
            get
            {
                var bitIndex = mInputNode.SelectNodeValue("./BitIndex");
                if (!string.IsNullOrEmpty(bitIndex))
                    return int.Parse(bitIndex, CultureInfo.InvariantCulture);
                else
                    return 0;
            }
            set
            {
                var bitIndexNode = mInputNode.SelectSingleNode("./BitIndex");
                if (bitIndexNode != null)
                    bitIndexNode.Value = value.ToString(CultureInfo.InvariantCulture);
                else
                    mInputNode.AppendChild("BitIndex", value.ToString(CultureInfo.InvariantCulture));
                mBooleanOperator.Update();
            }
        }

        /// <summary>
        /// A missing Invert attribute reads as the schema default.
        /// </summary>
        public bool Invert
        {
            get
            {
                if (mInputNode.AttributeExists("Invert"))
                    return XmlConvert.ToBoolean(mInputNode.GetAttributeValue("Invert"));
                else
                    return BooleanOperatorInputDefaults.Invert;
            }
            set
            {
                if (mInputNode.AttributeExists("Invert"))
                    mInputNode.SetAttributeValue("Invert", XmlConvert.ToString(value));
                else
                    mInputNode.AddAttribute("Invert", XmlConvert.ToString(value));
                mBooleanOperator.Update();
            }
        }

        /// <summary>
        /// A new reference element goes before BitIndex.
        /// </summary>
        private void SetReference(string elementName, string value)
        {
            if (string.IsNullOrEmpty(value))
                throw new ArgumentNullException("value");
            var referenceNode = mInputNode.SelectSingleNode("./" + elementName);
            if (referenceNode != null)
                referenceNode.Value = value;
            else
            {
                var bitIndexNode = mInputNode.SelectSingleNode("./BitIndex");
                if (bitIndexNode != null)
                    bitIndexNode.InsertBefore(elementName, value);
                else
                    mInputNode.AppendChild(elementName, value);
            }
            mBooleanOperator.Update();
        }
    }

    /// <summary>
    /// The inputs of a boolean operator as they were when the collection was built.
    /// </summary>
    internal class BooleanOperatorInputCollection : IBooleanOperatorInputCollection
    {
        private readonly IList<IBooleanOperatorInput> mInputs;

        internal BooleanOperatorInputCollection(IList<IBooleanOperatorInput> inputs)
        {
            mInputs = inputs;
        }

        public int Count
        {
            get { return mInputs.Count; }
        }

        public bool InputExists(string inputParameterName, int bitIndex)
        {
            return this.GetInput(inputParameterName, bitIndex) != null;
        }

        /// <returns>The input, or null when none has that parameter and bit index</returns>
        public IBooleanOperatorInput GetInput(string inputParameterName, int bitIndex)
        {
            foreach (IBooleanOperatorInput input in mInputs)
            {
                if (input.ParameterReference == inputParameterName && input.BitIndex == bitIndex)
                    return input;
            }
            return null;
        }

        public IEnumerator<IBooleanOperatorInput> GetEnumerator()
        {
            return mInputs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
