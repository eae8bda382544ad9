using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// STANAG 3910 1.0 Package descriptors.
    /// </summary>
    internal class XidMLSTANAG3910PackageHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a 
        /// STANAG 3910 1.0 Package descriptor.
        /// </summary>
        public string GetDefaultXML()
        {
            // Returns the STANAG 3910 template unchanged; the empty Name attribute is left for the
            // caller to set.
            return STANAG3910PackageDescriptor_3_0.GetDefaultXML();
        }
        #endregion
    }
}
