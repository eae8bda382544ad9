/*
 * A MILSTD1553Package subtype that adds only the IMILSTD1553BroadcastModeNoDataPackage interface;
 * each constructor forwards to the base.
 */
using System.Xml.XPath;
namespace IXVIVEL.XidML.Packages
{
    internal class MILSTD1553BroadcastModeNoDataPackage : IXVIVEL.XidML.MILSTD1553Package, IXVIVEL.XidML.IMILSTD1553BroadcastModeNoDataPackage
    {
        public MILSTD1553BroadcastModeNoDataPackage() : base(SupportedXidMLVersions.V3_0_0)
        {
        }
        /// <summary>
        /// Only this constructor lets the caller choose the version; the others fix it at 3.0.0.
        /// </summary>
        public MILSTD1553BroadcastModeNoDataPackage(string rootElementName, string componentName, IXVIVEL.XidML.SupportedXidMLVersions version = IXVIVEL.XidML.SupportedXidMLVersions.V3_0_0) : base(rootElementName, componentName, version)
        {
        }
        internal MILSTD1553BroadcastModeNoDataPackage(XPathNavigator RootNavigator) : base(RootNavigator, SupportedXidMLVersions.V3_0_0)
        {
        }
        internal MILSTD1553BroadcastModeNoDataPackage(string xmlFragment) : base(xmlFragment, SupportedXidMLVersions.V3_0_0)
        {
        }
    }
}
