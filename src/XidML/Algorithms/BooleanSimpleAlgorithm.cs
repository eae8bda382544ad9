/*
 * Wraps a boolean-simple algorithm's XML element and manages the one boolean operator child
 * beneath it, whose element name (OR, NOR, AND, NAND, XOR or XNOR) decides which operator class
 * represents it. GetOperator finds the child that contains an Input element and wraps it in the
 * matching class. It then gives that wrapper a reference to this algorithm and a delegate leading
 * back to UpdateOperator. The CreateAndAdd methods swap any present operator for a new one holding
 * a single Input at bit index 0, call Update, and return the new wrapper through GetOperator.
 * Update hands this algorithm to its own UpdateDelegate when one is set, so changes travel upward
 * to whatever owns it.
 */
using System;
using System.Globalization;
using System.Xml.XPath;

namespace IXVIVEL.XidML.Algorithms
{
    /// <summary>
    /// The operator is not cached: every read goes back to the XML, so two GetOperator calls return
    /// separate wrapper objects over the same element.
    /// </summary>
    internal class BooleanSimpleAlgorithm : Algorithm, IBooleanSimpleAlgorithm
    {
        /// <summary>
        /// Has the same signature as UpdateOperatorDelegate below, which receives an edited
        /// operator.
        /// </summary>
        internal delegate void OperatorUpdateDelegate(IBooleanOperator booleanOperator);

        /// <summary>
        /// Starts from the default XML that the algorithm descriptor holds for the BooleanSimple
        /// type, so a new instance begins from that template rather than an empty element.
        /// </summary>
        internal BooleanSimpleAlgorithm(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(version)
        {
            var defaultXML = mXidMLDescriptor.GetAlgorithmDescriptor().GetDescriptor(XidMLAlgorithmTypes.BooleanSimple).GetDefaultXML();
            this.InitialiseWithXML(defaultXML);
        }
        /// <summary>
        /// Builds from supplied XML text; no default template is applied.
        /// </summary>
        internal BooleanSimpleAlgorithm(string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(xml, version)
        { }
        /// <summary>
        /// Passes the element and component names straight to the base constructor.
        /// </summary>
        internal BooleanSimpleAlgorithm(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        { }
        /// <summary>
        /// Wraps an existing XML position instead of building new content.
        /// </summary>
        internal BooleanSimpleAlgorithm(XPathNavigator rootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootNavigator, version)
        { }

        /// <summary>
        /// Handed to each operator wrapper by DoOperatorHousekeeping; it forwards to the virtual
        /// UpdateOperator, so a subclass override also takes effect.
        /// </summary>
        internal void UpdateOperatorDelegate(IBooleanOperator booleanOperator)
        {
            this.UpdateOperator(booleanOperator);
        }

        /// <summary>
        /// Raises the owner's callback with this algorithm; when no owner has set UpdateDelegate,
        /// the change stays only in this object's XML.
        /// </summary>
        internal override void Update()
        {
            if (this.UpdateDelegate != null)
                this.UpdateDelegate(this);
        }

        /// <summary>
        /// Returns null when no child has an Input element; names are compared ordinally and
        /// case-sensitively, so an element named "or" matches no branch.
        /// </summary>
        public IBooleanOperator GetOperator()
        {
            IBooleanOperator booleanOperator = null;
            var node = this.GetOperatorNode();
            if (node != null)
            {
                if (string.Equals(node.NodeName, "OR"))
                    booleanOperator = new ORBooleanOperator(node, mXidMLVersion);

                else if (string.Equals(node.NodeName, "NOR"))
                    booleanOperator = new NORBooleanOperator(node, mXidMLVersion);

                else if (string.Equals(node.NodeName, "AND"))
                    booleanOperator = new ANDBooleanOperator(node, mXidMLVersion);

                else if (string.Equals(node.NodeName, "NAND"))
                    booleanOperator = new NANDBooleanOperator(node, mXidMLVersion);

                else if (string.Equals(node.NodeName, "XOR"))
                    booleanOperator = new XORBooleanOperator(node, mXidMLVersion);

                else if (string.Equals(node.NodeName, "XNOR"))
                    booleanOperator = new XNORBooleanOperator(node, mXidMLVersion);

                // Links the new wrapper to this algorithm, so edits made through it can be written
                // back into this element.
                this.DoOperatorHousekeeping(booleanOperator);
            }
            return booleanOperator;
        }

        /// <summary>
        /// Deleting before appending keeps a single operator child; otherwise the old element,
        /// coming first in document order, would still be the one SelectSingleNode picks, and
        /// GetOperator would return the old operator.
        /// </summary>
        public IBooleanOperator CreateAndAddOROperator()
        {
            var operatorNode = this.GetOperatorNode();
            if (operatorNode != null)
                operatorNode.DeleteSelf();
            // The appended fragment carries one Input whose BitIndex is 0.
            this.GetRootXidMLNode().AppendXMLTree(this.GetOROperatorXML());
            // The owner is notified before the returned wrapper is built.
            this.Update();
            return this.GetOperator();
        }

        /// <summary>
        /// Same delete, append, notify and reread sequence as CreateAndAddOROperator, with an AND
        /// element.
        /// </summary>
        public IBooleanOperator CreateAndAddANDOperator()
        {
            var operatorNode = this.GetOperatorNode();
            if (operatorNode != null)
                operatorNode.DeleteSelf();
            this.GetRootXidMLNode().AppendXMLTree(this.GetANDOperatorXML());
            this.Update();
            return this.GetOperator();
        }

        /// <summary>
        /// Same sequence as CreateAndAddOROperator, with a NAND element.
        /// </summary>
        public IBooleanOperator CreateAndAddNANDOperator()
        {
            var operatorNode = this.GetOperatorNode();
            if (operatorNode != null)
                operatorNode.DeleteSelf();
            this.GetRootXidMLNode().AppendXMLTree(this.GetNANDOperatorXML());
            this.Update();
            return this.GetOperator();
        }

        /// <summary>
        /// Same sequence as CreateAndAddOROperator, with an XOR element.
        /// </summary>
        public IBooleanOperator CreateAndAddXOROperator()
        {
            var operatorNode = this.GetOperatorNode();
            if (operatorNode != null)
                operatorNode.DeleteSelf();
            this.GetRootXidMLNode().AppendXMLTree(this.GetXOROperatorXML());
            this.Update();
            return this.GetOperator();
        }

        /// <summary>
        /// Same sequence as CreateAndAddOROperator, with a NOR element.
        /// </summary>
        public IBooleanOperator CreateAndAddNOROperator()
        {
            var operatorNode = this.GetOperatorNode();
            if (operatorNode != null)
                operatorNode.DeleteSelf();
            this.GetRootXidMLNode().AppendXMLTree(this.GetNOROperatorXML());
            this.Update();
            return this.GetOperator();
        }

        /// <summary>
        /// Same sequence as CreateAndAddOROperator, with an XNOR element.
        /// </summary>
        public IBooleanOperator CreateAndAddXNOROperator()
        {
            var operatorNode = this.GetOperatorNode();
            if (operatorNode != null)
                operatorNode.DeleteSelf();
            this.GetRootXidMLNode().AppendXMLTree(this.GetXNOROperatorXML());
            this.Update();
            return this.GetOperator();
        }

        /// <summary>
        /// Reports one as the maximum number of output parameters for this algorithm.
        /// </summary>
        protected override int? GetMaximumNumberOfOutputParameters()
        {
            return 1;
        }

        /// <summary>
        /// Any direct child element that contains an Input counts as the operator, whatever its
        /// name.
        /// </summary>
        protected IXidMLNode GetOperatorNode()
        {
            return this.GetRootXidMLNode().SelectSingleNode("./*[child::Input]");
        }

        /// <summary>
        /// Writes an edited operator back by replacing the present operator element with the
        /// wrapper's own root node, then calls Update to inform the owner. Throws
        /// ArgumentNullException for null, and XidMLProcessingException, whose message is the XPath
        /// used, when there is no operator element to replace.
        /// </summary>
        protected virtual void UpdateOperator(IBooleanOperator booleanOperator)
        {
            if (booleanOperator == null)
                throw new ArgumentNullException("booleanOperator");
            var topNode = this.GetRootXidMLNode();
            var booleanOperatorNode = (booleanOperator as BooleanOperator).GetRootXidMLNode();
            var xPath = this.GetXPathForOperator(booleanOperator);
            var oldBooleanOperatorNode = topNode.SelectSingleNode(xPath);
            if (oldBooleanOperatorNode != null)
            {
                oldBooleanOperatorNode.ReplaceSelf(booleanOperatorNode);
                this.Update();
            }
            else
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, xPath));
        }

        /// <summary>
        /// Template for a new OR operator: one Input reading bit 0.
        /// </summary>
        private string GetOROperatorXML()
        {
            var xml = "<OR>";
            xml += "<Input>";
            xml += "<BitIndex>";
            xml += "0";
            xml += "</BitIndex>";
            xml += "</Input>";
            xml += "</OR>";
            return xml;
        }
        /// <summary>
        /// Template for a new XNOR operator: one Input reading bit 0.
        /// </summary>
        private string GetXNOROperatorXML()
        {
            var xml = "<XNOR>";
            xml += "<Input>";
            xml += "<BitIndex>";
            xml += "0";
            xml += "</BitIndex>";
            xml += "</Input>";
            xml += "</XNOR>";
            return xml;
        }
        /// <summary>
        /// Template for a new NOR operator: one Input reading bit 0.
        /// </summary>
        private string GetNOROperatorXML()
        {
            var xml = "<NOR>";
            xml += "<Input>";
            xml += "<BitIndex>";
            xml += "0";
            xml += "</BitIndex>";
            xml += "</Input>";
            xml += "</NOR>";
            return xml;
        }
        /// <summary>
        /// Template for a new XOR operator: one Input reading bit 0.
        /// </summary>
        private string GetXOROperatorXML()
        {
            var xml = "<XOR>";
            xml += "<Input>";
            xml += "<BitIndex>";
            xml += "0";
            xml += "</BitIndex>";
            xml += "</Input>";
            xml += "</XOR>";
            return xml;
        }
        /// <summary>
        /// Template for a new NAND operator: one Input reading bit 0.
        /// </summary>
        private string GetNANDOperatorXML()
        {
            var xml = "<NAND>";
            xml += "<Input>";
            xml += "<BitIndex>";
            xml += "0";
            xml += "</BitIndex>";
            xml += "</Input>";
            xml += "</NAND>";
            return xml;
        }
        /// <summary>
        /// Template for a new AND operator: one Input reading bit 0.
        /// </summary>
        private string GetANDOperatorXML()
        {
            var xml = "<AND>";
            xml += "<Input>";
            xml += "<BitIndex>";
            xml += "0";
            xml += "</BitIndex>";
            xml += "</Input>";
            xml += "</AND>";
            return xml;
        }

        /// <summary>
        /// Selects the same child as GetOperatorNode, because "[Input]" and "[child::Input]" are
        /// equivalent XPath predicates.
        /// </summary>
        private string GetXPathForOperator(IBooleanOperator booleanOperator)
        {
            return "./*[Input]";
        }

        /// <summary>
        /// Stores this algorithm as the wrapper's parent and points its UpdateDelegate at
        /// UpdateOperatorDelegate, which routes to UpdateOperator.
        /// </summary>
        private void DoOperatorHousekeeping(IBooleanOperator booleanOperator)
        {
            (booleanOperator as BooleanOperator).StoreParentComponent(this);
            (booleanOperator as BooleanOperator).UpdateDelegate = this.UpdateOperatorDelegate;
        }
    }

    /// <summary>
    /// Wrapper for an AND operator element.
    /// </summary>
    internal class ANDBooleanOperator : BooleanOperator, IANDBooleanOperator
    {
        internal ANDBooleanOperator(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(version)
        {
            // Same content as the AND template that the algorithm appends in
            // CreateAndAddANDOperator: one Input at BitIndex 0.
            var defaultXml = "<AND>" +
                                 "<Input>" +
                                   "<BitIndex>" +
                                     "0" +
                                   "</BitIndex>" +
                                 "</Input>" +
                             "</AND>";
            this.InitialiseWithXML(defaultXml);
        }
        internal ANDBooleanOperator(string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(xml, version)
        { }
        internal ANDBooleanOperator(XPathNavigator rootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootNavigator, version)
        { }
        /// <summary>
        /// Wraps an existing node; this is the form GetOperator uses.
        /// </summary>
        internal ANDBooleanOperator(IXidMLNode rootNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootNode, version)
        { }
    }

    /// <summary>
    /// Wrapper for an XNOR operator element; GetOperator builds it through the IXidMLNode
    /// constructor.
    /// </summary>
    internal class XNORBooleanOperator : BooleanOperator, IXNORBooleanOperator
    {
        internal XNORBooleanOperator(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(version) { }
        internal XNORBooleanOperator(string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(xml, version)
        { }
        internal XNORBooleanOperator(XPathNavigator rootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootNavigator, version)
        { }
        internal XNORBooleanOperator(IXidMLNode rootNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootNode, version)
        { }
    }

    /// <summary>
    /// Wrapper for an XOR operator element; GetOperator builds it through the IXidMLNode
    /// constructor.
    /// </summary>
    internal class XORBooleanOperator : BooleanOperator, IXORBooleanOperator
    {
        internal XORBooleanOperator(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(version) { }
        internal XORBooleanOperator(string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(xml, version)
        { }
        internal XORBooleanOperator(XPathNavigator rootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootNavigator, version)
        { }
        internal XORBooleanOperator(IXidMLNode rootNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootNode, version)
        { }
    }

    /// <summary>
    /// Wrapper for a NOR operator element; GetOperator builds it through the IXidMLNode
    /// constructor.
    /// </summary>
    internal class NORBooleanOperator : BooleanOperator, INORBooleanOperator
    {
        internal NORBooleanOperator(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(version) { }
        internal NORBooleanOperator(string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(xml, version)
        { }
        internal NORBooleanOperator(XPathNavigator rootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootNavigator, version)
        { }
        internal NORBooleanOperator(IXidMLNode rootNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootNode, version)
        { }
    }

    /// <summary>
    /// Wrapper for a NAND operator element; GetOperator builds it through the IXidMLNode
    /// constructor.
    /// </summary>
    internal class NANDBooleanOperator : BooleanOperator, INANDBooleanOperator
    {
        internal NANDBooleanOperator(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(version) { }
        internal NANDBooleanOperator(string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(xml, version)
        { }
        internal NANDBooleanOperator(XPathNavigator rootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootNavigator, version)
        { }
        internal NANDBooleanOperator(IXidMLNode rootNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootNode, version)
        { }
    }

    /// <summary>
    /// Wrapper for an OR operator element; GetOperator builds it through the IXidMLNode
    /// constructor.
    /// </summary>
    internal class ORBooleanOperator : BooleanOperator, IORBooleanOperator
    {
        internal ORBooleanOperator(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(version) { }
        internal ORBooleanOperator(string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(xml, version)
        { }
        internal ORBooleanOperator(XPathNavigator rootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootNavigator, version)
        { }
        internal ORBooleanOperator(IXidMLNode rootNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootNode, version)
        { }
    }
}
