namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// iNET-X Placed 3.0 package properties.
    /// </summary>
    internal class xNetPackagePropertiesDescriptor_3_0
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for iNET-X Placed 3.0 package properties.
        /// </summary>
        public static string GetDefaultXML()
        {
            // This produces the same text as iNetXPlacedPackagePropertiesDescriptor_3_0; the two
            // copies must be changed together to stay equal.
            string stringXML = "<Properties>";
            stringXML += "        <StreamID>0000</StreamID>";
            stringXML += "        <Format>";
            stringXML += "            <Placed/>";
            stringXML += "        </Format>";
            stringXML += "</Properties>";

            return stringXML;
        }
        #endregion
    }
}
