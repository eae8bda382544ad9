using IXVIVEL.XidML.Common;

namespace IXVIVEL.XidML.Descriptors.Instrumentation
{
    /// <summary>
    /// Default static XML encapsulations for Instrumentation Parameter References.
    /// </summary>
    internal class InstrumentParameterReferenceDescriptor_3_0_0 
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for an Instrumentation parameter reference.
        /// </summary>
        public static string GetDefaultXML()
        {
		    // VendorName takes {0}; the element is self-closing, so it carries the reference
		    // alone.
		    string stringXML = "<ParameterReference VendorName=\"{0}\"/>";

            return stringXML;
        }
        #endregion
    }
}
