using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// iNET-X Placed 3.0 package properties.
    /// </summary>
    internal class XidMLiNetXPlacedPackagePropertiesHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a iNET-X Placed 3.0 package properties.
        /// </summary>
        public string GetDefaultXML()
        {
            // This helper returns the bare Placed Properties fragment, without the iNET-X wrapper
            // or the contiguity flag of the full package.
            return iNetXPlacedPackagePropertiesDescriptor_3_0.GetDefaultXML();
        }
        #endregion
    }
}
