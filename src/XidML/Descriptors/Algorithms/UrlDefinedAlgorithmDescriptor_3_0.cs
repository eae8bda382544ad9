namespace IXVIVEL.XidML.Descriptors.Algorithms
{
    /// <summary>
    /// Default static XML encapsulations for URL Defined algorithms.
    /// </summary>
    internal class UrlDefinedAlgorithmDescriptor_3_0
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a URL Defined algorithm.
        /// </summary>
        public static string GetDefaultXML()
        {
		    // The URL element starts empty and must be filled in along with the {0} name.
		    string stringXML =	"<URL-Defined-Algorithm  Name=\"{0}\">";
		    stringXML +=			"<URL/>";
		    stringXML +=		"</URL-Defined-Algorithm>";

            return stringXML;
        }
        #endregion
    }
}
