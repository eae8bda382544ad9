namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// iNET-X Analog 3.1 package properties.
    /// </summary>
    internal class xNetAnalogPackagePropertiesDescriptor_3_1
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for iNET-X Analog 3.1 package properties.
        /// </summary>
        public static string GetDefaultXML()
        {
            // StreamID defaults to the text 0000; the Format element holds exactly one empty
            // Analog child, which marks the format type.
            string stringXML = "<Properties>";
            stringXML += "        <StreamID>0000</StreamID>";
            stringXML += "        <Format>";
            stringXML += "            <Analog/>";
            stringXML += "        </Format>";
            stringXML += "</Properties>";

            return stringXML;
        }
        #endregion
    }
}
