using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// iNET-X Block 3.0 package properties.
    /// </summary>
    internal class XidMLiNetXBlockPackagePropertiesHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a iNET-X Block 3.0 package properties.
        /// </summary>
        public string GetDefaultXML()
        {
            return xNetBlockPackagePropertiesDescriptor_3_0.GetDefaultXML();
        }
        #endregion
    }
}
