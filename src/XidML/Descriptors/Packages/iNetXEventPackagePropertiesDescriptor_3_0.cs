namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// iNET-X Event 3.0 package properties.
    /// </summary>
    internal class iNetXEventPackagePropertiesDescriptor_3_0
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for iNET-X Event 3.0 package properties.
        /// </summary>
        public static string GetDefaultXML()
        {
            // The Event format element is empty, carrying no size fields, unlike the BitStream,
            // Block and ParserAligned formats.
            string stringXML = "<Properties>";
            stringXML += "        <StreamID>0000</StreamID>";
            stringXML += "        <Format>";
            stringXML += "            <Event/>";
            stringXML += "        </Format>";
            stringXML += "</Properties>";

            return stringXML;
        }
        #endregion
    }
}
