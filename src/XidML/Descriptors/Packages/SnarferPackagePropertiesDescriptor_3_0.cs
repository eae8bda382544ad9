namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// Snarfer 3.0 package properties.
    /// </summary>
    internal class SnarferPackagePropertiesDescriptor_3_0
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for Snarfer 3.0 package properties.
        /// </summary>
        public static string GetDefaultXML()
        {
            // This fragment carries no root of its own and is only well formed once spliced inside
            // a package element, as the Snarfer template does.
            string stringXML = " <Properties>";
            stringXML += "  <NumberOfBitsInSnarferWord/>";
            stringXML += " </Properties>";

            return stringXML;
        }
        #endregion
    }
}
