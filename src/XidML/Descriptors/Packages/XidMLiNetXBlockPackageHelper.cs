using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// iNET-X Block 3.0 Package descriptors.
    /// </summary>
    internal class XidMLiNetXBlockPackageHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a 
        /// iNET-X Block 3.0 Package descriptor.
        /// </summary>
        public string GetDefaultXML()
        {
            // Returns the whole Block package, including the iNET-X element with the {0} name
            // placeholder, around the Block properties.
            return iNetXBlockPackageDescriptor_3_0.GetDefaultXML();
        }
        #endregion
    }
}
