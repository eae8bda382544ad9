using IXVIVEL.XidML.Common;


namespace IXVIVEL.XidML.Descriptors.Instrumentation
{
    /// <summary>
    /// Default static XML encapsulations for Instrumentation channel Groups.
    /// </summary>
    internal class ChannelGroupDescriptor_3_0_0 
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for an Instrumentation Channel Group.
        /// </summary>
        public static string GetDefaultXML()
        {
		    // The element is self-closing, so channels must be added as children once a name has
		    // been formatted into {0}.
		    string stringXML = "<ChannelGroup Name=\"{0}\"/>";

            return stringXML;
        }
        #endregion
    }
}
