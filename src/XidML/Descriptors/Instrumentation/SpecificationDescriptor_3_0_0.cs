using IXVIVEL.XidML.Common;


namespace IXVIVEL.XidML.Descriptors.Instrumentation
{
    /// <summary>
    /// Default static XML encapsulations for Instrumentation specifications.
    /// </summary>
    internal class SpecificationDescriptor_3_0_0 
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for an Instrumentation Specification.
        /// </summary>
        public static string GetDefaultXML()
        {
		    // This has the same Name and Value structure as the setting template, but under a
		    // Specification root.
		    string stringXML = "<Specification>";
		    stringXML +=			"<Name/>";
		    stringXML +=			"<Value/>";
		    stringXML +=		"</Specification>";

            return stringXML;
        }
        #endregion
    }
}
