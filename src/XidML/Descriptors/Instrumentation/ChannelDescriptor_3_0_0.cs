using IXVIVEL.XidML.Common;


namespace IXVIVEL.XidML.Descriptors.Instrumentation
{
    /// <summary>
    /// Default static XML encapsulations for Instrumentation channels.
    /// </summary>
    internal class ChannelDescriptor_3_0_0 
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for an Instrumentation Channel.
        /// </summary>
        public static string GetDefaultXML()
        {
		    // The {0} placeholder fills VendorName, not Name; callers must pass the vendor name
		    // when formatting this template.
		    string stringXML = "<Channel VendorName=\"{0}\"/>";


            return stringXML;
        }
        #endregion
    }
}
