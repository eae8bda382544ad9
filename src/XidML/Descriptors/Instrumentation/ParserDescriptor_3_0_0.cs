using IXVIVEL.XidML.Common;


namespace IXVIVEL.XidML.Descriptors.Instrumentation
{
    /// <summary>
    /// Default static XML encapsulations for Instrumentation Parsers.
    /// </summary>
    internal class ParserDescriptor_3_0_0 
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for an Instrumentation Parser.
        /// </summary>
        public static string GetDefaultXML()
        {
		    // The Parser element has no attributes and no placeholder, so formatting leaves it
		    // unchanged.
		    string stringXML = "<Parser/>";
					  
            return stringXML;
        }
        #endregion
    }
}
