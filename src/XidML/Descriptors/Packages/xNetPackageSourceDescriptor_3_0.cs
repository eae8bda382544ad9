namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// xNet Package sources.
    /// </summary>
    internal class xNetPackageSourceDescriptor_3_0
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a 
        /// xNet Package sources.
        /// </summary>
        public static string GetDefaultXML()
        {
            // Address and port default to zero values as placeholders; each value sits inside its
            // own Value child, which the destination template mirrors exactly.
            string stringXML = "<Source>";
            stringXML += "    <IPAddress>";
            stringXML += "        <Value>000.000.000.000</Value>";
            stringXML += "    </IPAddress>";
            stringXML += "    <Port>";
            stringXML += "        <Value>0</Value>";
            stringXML += "    </Port>";
            stringXML += "</Source>";

            return stringXML;
        }
        #endregion
    }
}
