namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// iNET-X ParserAligned 3.0 package properties.
    /// </summary>
    internal class iNetXParserAlignedPackagePropertiesDescriptor_3_0
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for iNET-X ParserAligned 
        /// 3.0 package properties.
        /// </summary>
        public static string GetDefaultXML()
        {
            // TargetSizeInBytes defaults to zero and DataType is left empty, here in the reverse
            // order to the BitStream template's DataType and SizeInBytes.
            string stringXML = "<Properties>";
            stringXML += "        <StreamID>0000</StreamID>";
            stringXML += "        <Format>";
            stringXML += "            <ParserAligned>";
            stringXML += "                <TargetSizeInBytes>0</TargetSizeInBytes>";
            stringXML += "                <DataType/>";
            stringXML += "            </ParserAligned>";
            stringXML += "        </Format>";
            stringXML += "</Properties>";

            return stringXML;
        }
        #endregion
    }
}
