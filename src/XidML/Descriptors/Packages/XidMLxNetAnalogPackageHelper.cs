using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// iNET-X Analog 3.1 Package descriptors.
    /// </summary>
    internal class XidMLxNetAnalogPackageHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a 
        /// iNET-X Analog 3.1 Package descriptor.
        /// </summary>
        public string GetDefaultXML()
        {
            // The Analog helper returns the 3.1 template, which carries the
            // PlaceParametersContiguously flag and the {0} name placeholder.
            return xNetAnalogPackageDescriptor_3_1.GetDefaultXML();
        }
        #endregion
    }
}
