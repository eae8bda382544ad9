using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// iNET-X BitStream 3.0 package properties.
    /// </summary>
    internal class XidMLiNetXBitStreamPackagePropertiesHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a iNET-X BitStream 3.0 package properties.
        /// </summary>
        public string GetDefaultXML()
        {
            // Only the BitStream Properties fragment is returned; its DataType stays empty and its
            // SizeInBytes stays zero.
            return iNetXBitStreamPackagePropertiesDescriptor_3_0.GetDefaultXML();
        }
        #endregion
    }
}
