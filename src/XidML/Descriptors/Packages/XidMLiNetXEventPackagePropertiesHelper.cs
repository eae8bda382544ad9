using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// iNET-X Event 3.0 package properties.
    /// </summary>
    internal class XidMLiNetXEventPackagePropertiesHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for iNET-X Event 3.0 package properties.
        /// </summary>
        public string GetDefaultXML()
        {
            // Only the Event Properties fragment is returned here; the package wrapper comes from
            // XidMLxNetEventPackageHelper.
            return iNetXEventPackagePropertiesDescriptor_3_0.GetDefaultXML();
        }
        #endregion
    }
}
