using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// iNET-X ParserAligned 3.0 package properties.
    /// </summary>
    internal class XidMLiNetXParserAlignedPackagePropertiesHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a iNET-X ParserAligned 3.0 package properties.
        /// </summary>
        public string GetDefaultXML()
        {
            // This helper returns only the ParserAligned Properties fragment, which has no root
            // element around it and no name placeholder.
            return iNetXParserAlignedPackagePropertiesDescriptor_3_0.GetDefaultXML();
        }
        #endregion
    }
}
