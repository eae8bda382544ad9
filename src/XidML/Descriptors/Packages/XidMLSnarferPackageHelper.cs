using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// Snarfer 3.0 Package descriptors.
    /// </summary>
    internal class XidMLSnarferPackageHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a 
        /// Snarfer 3.0 Package descriptor.
        /// </summary>
        public string GetDefaultXML()
        {
            // The helper creates nothing itself; each call returns the same fixed template, so
            // callers may alter the returned string freely.
            return SnarferPackageDescriptor_3_0.GetDefaultXML();
        }
        #endregion
    }
}
