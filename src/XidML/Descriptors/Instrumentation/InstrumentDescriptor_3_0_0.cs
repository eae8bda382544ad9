using IXVIVEL.XidML.Common;


namespace IXVIVEL.XidML.Descriptors.Instrumentation
{
    /// <summary>
    /// Default static XML encapsulations for Instrumentations.
    /// </summary>
    internal class InstrumentDescriptor_3_0_0 
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for an Instrumentation.
        /// </summary>
        public static string GetDefaultXML()
        {
		    // The instrument element is self-closing, with only the {0} name placeholder for
		    // string.Format to fill.
		    string stringXML = "<Instrument Name=\"{0}\"/>";

            return  stringXML;
        }
        #endregion
    }
}
