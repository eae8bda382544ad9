using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// iNET-X Placed 3.0 Package content locations.
    /// </summary>
    internal class XidMLxNetPackageContentLocationHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a 
        /// iNET-X Placed 3.0 Package content location.
        /// </summary>
        public string GetDefaultXML()
        {
            // Returns the byte-offset location template, not the word-offset one used for STANAG
            // 3910 packages.
            return xNetPackageContentLocationDescriptor_3_0.GetDefaultXML();
        }
        #endregion
    }
}
