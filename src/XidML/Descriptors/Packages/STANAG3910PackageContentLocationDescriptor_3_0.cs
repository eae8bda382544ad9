namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// STANAG-3910 1.0 Package content locations.
    /// </summary>
    internal class STANAG3910PackageContentLocationDescriptor_3_0
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a 
        /// STANAG-3910 1.0 Package content location.
        /// </summary>
        public static string GetDefaultXML()
        {
            // The offset is counted in words here, while the iNET-X location template counts it in
            // bytes; an editor must keep the units apart.
            string stringXML = "<Location>";
            stringXML += "<Offset_Words>0</Offset_Words>";
            stringXML += "</Location>";

            return stringXML;
        }
        #endregion
    }
}
