namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// iNET-X BitStream 3.0 package properties.
    /// </summary>
    internal class iNetXBitStreamPackagePropertiesDescriptor_3_0
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for iNET-X BitStream 3.0 package properties.
        /// </summary>
        public static string GetDefaultXML()
        {
            // The BitStream format defaults to an empty DataType and a zero SizeInBytes; both must
            // be filled in by the editor before the package has a usable size.
            string stringXML = "<Properties>";
            stringXML += "        <StreamID>0000</StreamID>";
            stringXML += "        <Format>";
            stringXML += "            <BitStream>";
            stringXML += "                <DataType/>";
            stringXML += "                <SizeInBytes>0</SizeInBytes>";
            stringXML += "            </BitStream>";
            stringXML += "        </Format>";
            stringXML += "</Properties>";

            return stringXML;
        }
        #endregion
    }
}
