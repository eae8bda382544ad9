using IXVIVEL.XidML.Common;


namespace IXVIVEL.XidML.Descriptors.Instrumentation
{
    /// <summary>
    /// Default static XML encapsulations for Instrumentation channel groups.
    /// </summary>
    internal class XidMLInstrumentChannelGroupHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for an Instrumentation channel group.
        /// </summary>
        public string GetDefaultXML()
        {
            // Returns the channel group template, whose {0} placeholder still awaits formatting.
            return ChannelGroupDescriptor_3_0_0.GetDefaultXML();
        }
        #endregion
    }
}
