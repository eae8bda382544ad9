using IXVIVEL.XidML.Common;


namespace IXVIVEL.XidML.Descriptors.Instrumentation
{
    /// <summary>
    /// Default static XML encapsulations for Instrumentation settings.
    /// </summary>
    internal class SettingDescriptor_3_0_0 
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for an Instrumentation Setting.
        /// </summary>
        public static string GetDefaultXML()
        {
		    // Name and Value start empty, and Name is placed first; the specification template
		    // uses the same layout.
		    string stringXML =	"<Setting>";
		    stringXML +=			"<Name/>";
		    stringXML +=			"<Value/>";
		    stringXML +=		"</Setting>";

            return stringXML;
        }
        #endregion
    }
}
