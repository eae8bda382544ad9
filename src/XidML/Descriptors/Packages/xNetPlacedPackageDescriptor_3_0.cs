namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for Packages
    /// of type iNET-X Placed 3.0.
    /// </summary>
    internal class xNetPlacedPackageDescriptor_3_0
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for Package of type 
        /// i-NET-X Placed 3.0.
        /// </summary>
        public static string GetDefaultXML()
        {
            // Contiguous parameter placement defaults to true here, as in the Analog template; the
            // other iNET-X format templates do not emit this element.
            string stringXML = "<iNET-X  Name=\"{0}\">";
            stringXML += "<PlaceParametersContiguously>true</PlaceParametersContiguously>";
            stringXML += iNetXPlacedPackagePropertiesDescriptor_3_0.GetDefaultXML();
            stringXML += "</iNET-X>";

            return stringXML;
        }
        #endregion
    }
}
