using IXVIVEL.XidML.Common;

namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// iNET-X ParserAligned 3.0 Package descriptors.
    /// </summary>
    internal class XidMLxNetParserAlignedPackageHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a 
        /// iNET-X ParserAligned 3.0 Package descriptor.
        /// </summary>
        public string GetDefaultXML()
        {
            // Returns the full ParserAligned package wrapper rather than the properties fragment
            // alone, which its sibling helper provides.
            return xNetParserAlignedPackageDescriptor_3_0.GetDefaultXML();
        }
        #endregion
    }
}
