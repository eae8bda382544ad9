using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// iNET-X BitStream 3.0 Package descriptors.
    /// </summary>
    internal class XidMLxNetBitStreamPackageHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a 
        /// iNET-X BitStream 3.0 Package descriptor.
        /// </summary>
        public string GetDefaultXML()
        {
            // Returns the full BitStream package; the {0} placeholder remains in the returned
            // text.
            return xNetBitStreamPackageDescriptor_3_0.GetDefaultXML();
        }
        #endregion
    }
}
