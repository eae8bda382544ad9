using IXVIVEL.XidML.Common;


namespace IXVIVEL.XidML.Descriptors.Instrumentation
{
    /// <summary>
    /// Default static XML encapsulations for Instrumentations.
    /// </summary>
    internal class XidMLInstrumentHelper :IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for an Instrumentation.
        /// </summary>
        public string GetDefaultXML()
        {
            // Returns the self-closing instrument template with its {0} name placeholder.
            return InstrumentDescriptor_3_0_0.GetDefaultXML();
        }
        #endregion
    }
}
