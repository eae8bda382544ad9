using System;
using System.Globalization;
using System.Xml;
using System.Xml.XPath;
using IXVIVEL.XidML.Builder;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Builds the component object for an element of a XidML document, by the component type
    /// names of XidMLComponentInfo ("ParameterSet", "PackageGroupSet" ...).
    /// </summary>
    internal class XidMLComponentFactory
    {
        private readonly SupportedXidMLVersions mXidMLVersion = SupportedXidMLVersions.V3_0_0;

        public XidMLComponentFactory()
        {
        }

        public XidMLComponentFactory(SupportedXidMLVersions version)
        {
            mXidMLVersion = version;
        }

        /// <summary>
        /// Creates the component for rootNode. Single components work on a copy of the node's XML,
        /// as the Builder factories make them; groups keep the node itself, since only
        /// StoreRootNode reads their subgroups and references.
        /// </summary>
        public void CreateComponentObsolete5(string rootElementName, string componentType, XmlNode rootNode, string componentName, ref IFtiComponent component)
        {
            if (rootNode == null)
            {
                throw new ArgumentNullException("rootNode");
            }

            XPathNavigator rootNavigator = rootNode.CreateNavigator();
            switch (componentType)
            {
                case "ParameterSet":
                    component = XidMLParameterFactory.Create(rootNavigator, mXidMLVersion);
                    break;
                case "ParameterUnitSet":
                    component = XidMLParameterUnitFactory.Create(rootNavigator, mXidMLVersion);
                    break;
                case "InstrumentSet":
                    component = Builder.XidMLInstrumentFactory.Create(rootNavigator, mXidMLVersion);
                    break;
                case "PackageSet":
                    component = Builder.XidMLPackageFactory.CreatePackage(rootNavigator);
                    break;
                case "AlgorithmSet":
                    component = CreateAlgorithm(rootElementName, rootNavigator);
                    break;
                case "DataLinkSet":
                    component = XidMLlinkFactory.Create(rootNavigator, mXidMLVersion);
                    break;
                case "ParameterGroupSet":
                    component = new XidMLParameterGroup(mXidMLVersion);
                    break;
                case "InstrumentGroupSet":
                    component = new XidMLInstrumentGroup(mXidMLVersion);
                    break;
                case "PackageGroupSet":
                    component = new XidMLPackageGroup(mXidMLVersion);
                    break;
                case "AlgorithmGroupSet":
                    component = new XidMLAlgorithmGroup(mXidMLVersion);
                    break;
                case "DataLinkGroupSet":
                    component = new XidMLLinkGroup(mXidMLVersion);
                    break;
                default:
                    throw new InvalidComponentTypeException(string.Format(CultureInfo.InvariantCulture, "Unsupported component type '{0}'", componentType));
            }

            if (component is XidMLGroup)
            {
                component.StoreRootNode(rootNode);
            }
        }

        /// <summary>
        /// Creates a component of the same kind as source over clonedNode, for Clone and
        /// ShallowClone; the new component works on clonedNode itself.
        /// </summary>
        public void CreateComponent(string rootName, IFtiComponent source, XmlNode clonedNode, string name, ref IFtiComponent component)
        {
            CreateComponentObsolete5(rootName, XidMLComponentInfo.GetComponentTypeForComponent(source), clonedNode, name, ref component);
            component.StoreRootNode(clonedNode);
        }

        /// <summary>
        /// The algorithm kind is told by the root element name of its default XML; any other
        /// algorithm element is kept as a plain algorithm.
        /// </summary>
        private IFtiComponent CreateAlgorithm(string rootElementName, XPathNavigator rootNavigator)
        {
            switch (rootElementName)
            {
                case "Bitmap":
                    return XidMLAlgorithmFactory.Create(XidMLAlgorithmTypes.Bitmap, rootNavigator, mXidMLVersion);
                case "Boolean-Simple":
                    return XidMLAlgorithmFactory.Create(XidMLAlgorithmTypes.BooleanSimple, rootNavigator, mXidMLVersion);
                case "URL-Defined-Algorithm":
                    return XidMLAlgorithmFactory.Create(XidMLAlgorithmTypes.UrlDefined, rootNavigator, mXidMLVersion);
                default:
                    return new Algorithm(rootNavigator, mXidMLVersion);
            }
        }
    }
}
