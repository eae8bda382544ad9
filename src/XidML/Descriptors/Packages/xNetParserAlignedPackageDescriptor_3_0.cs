namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for Packages
    /// of type iNET-X ParserAligned 3.0.
    /// </summary>
    internal class xNetParserAlignedPackageDescriptor_3_0
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for Package of type 
        /// i-NET-X ParserAligned 3.0.
        /// </summary>
        public static string GetDefaultXML()
        {
            // This wrapper carries no contiguity flag; the ParserAligned properties are nested
            // unchanged inside the iNET-X element with its {0} name placeholder.
            string stringXML = "<iNET-X  Name=\"{0}\">";
            stringXML += iNetXParserAlignedPackagePropertiesDescriptor_3_0.GetDefaultXML();
            stringXML += "</iNET-X>";

            return stringXML;
        }
        #endregion
    }
}
