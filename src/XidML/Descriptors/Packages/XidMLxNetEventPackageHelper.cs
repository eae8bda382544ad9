using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// iNET-X Event 3.0 Package descriptors.
    /// </summary>
    internal class XidMLxNetEventPackageHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a 
        /// iNET-X Event 3.0 Package descriptor.
        /// </summary>
        public string GetDefaultXML()
        {
            // Returns the full Event package, in which the {0} name placeholder still awaits
            // string.Format.
            return iNetXEventPackageDescriptor_3_0.GetDefaultXML();
        }
        #endregion
    }
}
