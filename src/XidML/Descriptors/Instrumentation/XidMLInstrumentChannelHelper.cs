using IXVIVEL.XidML.Common;


namespace IXVIVEL.XidML.Descriptors.Instrumentation
{
    /// <summary>
    /// Default static XML encapsulations for Instrumentation channels.
    /// </summary>
    internal class XidMLInstrumentChannelHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for an Instrumentation channel.
        /// </summary>
        public string GetDefaultXML()
        {
            // Returns the channel template; the caller formats the vendor name into {0}.
            return ChannelDescriptor_3_0_0.GetDefaultXML();
        }
        #endregion
    }
}
