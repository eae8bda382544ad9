using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// iNET-X Placed 3.0 Package descriptors.
    /// </summary>
    internal class XidMLxNetPackageHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a 
        /// iNET-X Placed 3.0 Package descriptor.
        /// </summary>
        public string GetDefaultXML()
        {
            // Returns the package template with an empty Name, not the {0} variant used by
            // XidMLxNetPlacedPackageHelper.
            return xNetPackageDescriptor_3_0.GetDefaultXML();
        }
        #endregion
    }
}
