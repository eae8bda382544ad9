using IXVIVEL.XidML.Common;


namespace IXVIVEL.XidML.Descriptors.Instrumentation
{
    /// <summary>
    /// Default static XML encapsulations for Instrumentation 
    /// parameter references.
    /// </summary>
    internal class XidMLInstrumentParameterReferenceHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for an Instrumentation parameter reference.
        /// </summary>
        public string GetDefaultXML()
        {
            // Returns the parameter reference template, whose {0} placeholder fills the VendorName
            // attribute.
            return InstrumentParameterReferenceDescriptor_3_0_0.GetDefaultXML();
        }
        #endregion
    }
}
