using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// iNET-X Placed 3.0 Package descriptors.
    /// </summary>
    internal class XidMLxNetPlacedPackageHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a 
        /// iNET-X Placed 3.0 Package descriptor.
        /// </summary>
        public string GetDefaultXML()
        {
            // Returns the Placed package, in which PlaceParametersContiguously is set to true
            // ahead of the properties.
            return xNetPlacedPackageDescriptor_3_0.GetDefaultXML();
        }
        #endregion
    }
}
