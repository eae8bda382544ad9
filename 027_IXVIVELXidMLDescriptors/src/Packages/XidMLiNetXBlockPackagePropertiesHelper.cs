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
            // Despite the properties name, this helper returns the full Block package wrapper, the
            // same output as XidMLiNetXBlockPackageHelper.
            return iNetXBlockPackageDescriptor_3_0.GetDefaultXML();
        }
        #endregion
    }
}
