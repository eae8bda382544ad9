using IXVIVEL.XidML.Common;


namespace IXVIVEL.XidML.Descriptors.Instrumentation
{
    /// <summary>
    /// Default static XML encapsulations for Instrumentation parsers.
    /// </summary>
    internal class XidMLInstrumentParserHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for an Instrumentation parser.
        /// </summary>
        public string GetDefaultXML()
        {
             // Returns the Parser template, which has no attributes and no placeholder.
             return ParserDescriptor_3_0_0.GetDefaultXML();
        }
        #endregion
    }
}
