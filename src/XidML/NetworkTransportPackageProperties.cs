/*
 * The Properties section of a network-transport package, loaded from the descriptor's default XML,
 * from a string, or from a navigator or node passed to InitialiseWithNavigator with the name
 * Properties. Update writes this object's root node back into its parent component by replacing
 * that component's direct Properties child, then calls the component's own Update. Without a
 * parent component, Update does nothing.
 */
using System;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    internal class NetworkTransportPackageProperties : XidMLObject, INetworkTransportPackageProperties
    {
        #region Construction

        internal NetworkTransportPackageProperties()
            : base()
        {
            string initialXML = mXidMLDescriptor.GetPackagePartDescriptor().GetPackagePropertiesDescriptor(PackageTypes.NetworkTransport).GetDefaultXML();
            this.InitialiseWithXML(initialXML);
        }

        internal NetworkTransportPackageProperties(string XML)
            : base()
        {
            this.InitialiseWithXML(XML);
        }

        internal NetworkTransportPackageProperties(System.Xml.XPath.XPathNavigator navigator)
            : base()
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            this.InitialiseWithNavigator(navigator, "Properties");
        }

        internal NetworkTransportPackageProperties(IXidMLNode rootXidMLNode)
            : base()
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            // Only the node's RootNavigator is used, so the node must be a XidMLNode; the expected
            // element name is passed on to InitialiseWithNavigator.
            System.Xml.XPath.XPathNavigator localNavigator = (rootXidMLNode as XidMLNode).RootNavigator;

            this.InitialiseWithNavigator(localNavigator, "Properties");
        }

        #endregion

        internal void Update()
        {
            if (this.GetParentComponent() != null)
            {
                this.UpdateComponentNavigator(this.GetParentComponent());
            }
        }

        protected void UpdateComponentNavigator(IFtiComponent component)
        {
            if (component == null)
            {
                throw new ArgumentNullException("component");
            }

            IXidMLNode LocalRootNode = this.GetRootXidMLNode();
            IXidMLNode SourceRootNode = component.GetRootXidMLNode();
            IXidMLNode NamedNode;

            string NodeXPath = "./Properties";

            // Only a direct Properties child is replaced; a component without one raises
            // XidMLProcessingException carrying the XPath "./Properties", and no node is added.
            NamedNode = SourceRootNode.SelectSingleNode(NodeXPath);
            if (NamedNode != null)
            {
                NamedNode.ReplaceSelf(LocalRootNode);
                (component as FtiComponent).Update();
            }
            else
            {
                throw new XidMLProcessingException(NodeXPath);
            }
        }
    }
}
