using IXVIVEL.XidML.Common;


namespace IXVIVEL.XidML.Descriptors.Instrumentation
{
    /// <summary>
    /// Default static XML encapsulations for Instrumentation specifications.
    /// </summary>
    internal class XidMLInstrumentSpecificationHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for an Instrumentation specification.
        /// </summary>
        public string GetDefaultXML()
        {
            // Returns the specification template with empty Name and Value elements.
            return SpecificationDescriptor_3_0_0.GetDefaultXML();
        }
        #endregion
    }
}
