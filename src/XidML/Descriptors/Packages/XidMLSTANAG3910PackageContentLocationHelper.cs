using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// STANAG-3910 1.0 Package content locations.
    /// </summary>
    internal class XidMLSTANAG3910PackageContentLocationHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a 
        /// STANAG-3910 1.0 Package content location.
        /// </summary>
        public string GetDefaultXML()
        {
            // This helper exposes the static template through IXMLDescriptor so callers can obtain
            // it without knowing the concrete descriptor.
            return STANAG3910PackageContentLocationDescriptor_3_0.GetDefaultXML();
        }
        #endregion
    }
}
