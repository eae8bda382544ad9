namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for Packages
    /// of type iNET-X BitStream 3.0.
    /// </summary>
    internal class xNetBitStreamPackageDescriptor_3_0
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for Package of type
        /// iNET-X BitStream 3.0.
        /// </summary>
        public static string GetDefaultXML()
        {
            // Same iNET-X wrapper as the other formats; only the spliced properties fragment
            // differs, so the Format child identifies the package kind.
            string stringXML = "<iNET-X  Name=\"{0}\">";
            stringXML += iNetXBitStreamPackagePropertiesDescriptor_3_0.GetDefaultXML();
            stringXML += "</iNET-X>";

            return stringXML;
        }
        #endregion
    }
}
