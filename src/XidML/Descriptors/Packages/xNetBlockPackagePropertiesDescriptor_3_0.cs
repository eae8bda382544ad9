namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// iNET-X Block 3.0 package properties.
    /// </summary>
    internal class xNetBlockPackagePropertiesDescriptor_3_0
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for iNET-X Block 3.0 package properties.
        /// </summary>
        public static string GetDefaultXML()
        {
            // Both block counts default to zero, so the package size, BytesPerBlock times
            // NumberOfBlocks, starts at zero; for example 4 and 8 would give 32.
            string stringXML = "<Properties>";
            stringXML += "        <StreamID>0000</StreamID>";
            stringXML += "        <Format>";
            stringXML += "            <Block>";
            stringXML += "                <BytesPerBlock>0</BytesPerBlock>";
            stringXML += "                <NumberOfBlocks>0</NumberOfBlocks>";
            stringXML += "            </Block>";
            stringXML += "        </Format>";
            stringXML += "</Properties>";

            return stringXML;
        }
        #endregion
    }
}
