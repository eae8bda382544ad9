namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for Packages
    /// of type iNET-X Analog 3.1.
    /// </summary>
    internal class xNetAnalogPackageDescriptor_3_1
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for Package of type i-NET-X Analog 3.1.
        /// </summary>
        public static string GetDefaultXML()
        {
            // The {0} placeholder is meant for string.Format; any literal brace added to this
            // template would then have to be doubled.
            string stringXML = "<iNET-X  Name=\"{0}\">";
            stringXML += "<PlaceParametersContiguously>true</PlaceParametersContiguously>";
            stringXML += xNetAnalogPackagePropertiesDescriptor_3_1.GetDefaultXML();
            stringXML += "</iNET-X>";

            return stringXML;
        }
        #endregion
    }
}
