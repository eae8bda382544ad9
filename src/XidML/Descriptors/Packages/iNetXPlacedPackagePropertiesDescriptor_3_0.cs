namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// iNET-X Placed 3.0 package properties.
    /// </summary>
    internal class iNetXPlacedPackagePropertiesDescriptor_3_0
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for iNET-X Placed 3.0 package properties.
        /// </summary>
        public static string GetDefaultXML()
        {
            // The Placed properties fragment is identical to the
            // xNetPackagePropertiesDescriptor_3_0 output, so edits to one do not reach the other.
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
