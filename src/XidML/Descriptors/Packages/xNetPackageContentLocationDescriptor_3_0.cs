namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// iNET-X Placed 3.0 Package content locations.
    /// </summary>
    internal class xNetPackageContentLocationDescriptor_3_0
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a 
        /// iNET-X Placed 3.0 Package content location.
        /// </summary>
        public static string GetDefaultXML()
        {
            // The offset is counted in bytes and starts at zero, so unedited content sits at the
            // start of the package.
            string stringXML = "<Location>";
            stringXML += "<Offset_Bytes>0</Offset_Bytes>";
            stringXML += "</Location>";

            return stringXML;
        }
        #endregion
    }
}
