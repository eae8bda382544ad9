using IXVIVEL.XidML.Common;


namespace IXVIVEL.XidML.Descriptors.Instrumentation
{
    /// <summary>
    /// Default static XML encapsulations for Instrumentation settings.
    /// </summary>
    internal class XidMLInstrumentSettingHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for an Instrumentation setting.
        /// </summary>
        public string GetDefaultXML()
        {
            // Returns the setting template with empty Name and Value elements.
            return SettingDescriptor_3_0_0.GetDefaultXML();
        }
        #endregion
    }
}
