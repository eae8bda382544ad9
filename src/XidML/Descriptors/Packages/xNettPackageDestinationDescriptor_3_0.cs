namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// xNet Package Destinations.
    /// </summary>
    internal class xNettPackageDestinationDescriptor_3_0
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a 
        /// xNet Package destination.
        /// </summary>
        public static string GetDefaultXML()
        {
            // This template matches the source template apart from its root element name, so the
            // two should be changed together.
            string stringXML = "<Destination>";
            stringXML += "    <IPAddress>";
            stringXML += "        <Value>000.000.000.000</Value>";
            stringXML += "    </IPAddress>";
            stringXML += "    <Port>";
            stringXML += "        <Value>0</Value>";
            stringXML += "    </Port>";
            stringXML += "</Destination>";

            return stringXML;
        }
        #endregion
    }
}
