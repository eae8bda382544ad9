using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// xNet Package sources.
    /// </summary>
    internal class XidMLxNetPackageSourceHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a 
        /// xNet Package source.
        /// </summary>
        public string GetDefaultXML()
        {
            // Returns the Source template, whose zero address and port values are defaults for the
            // editor to fill in.
            return xNetPackageSourceDescriptor_3_0.GetDefaultXML();
        }
        #endregion
    }
}
