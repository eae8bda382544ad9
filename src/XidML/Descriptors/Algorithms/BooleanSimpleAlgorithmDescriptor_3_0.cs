namespace IXVIVEL.XidML.Descriptors.Algorithms
{
    /// <summary>
    /// Default static XML encapsulations for Boolean Simple algoritms.
    /// </summary>
    internal class BooleanSimpleAlgorithmDescriptor_3_0
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a Boolean Simple algorithm.
        /// </summary>
        public static string GetDefaultXML()
        {
		    // The element name Boolean-Simple contains a hyphen, which XML names allow; the body
		    // starts empty.
		    string stringXML = "<Boolean-Simple  Name=\"{0}\">";
		    stringXML +=		"</Boolean-Simple>";

            return stringXML;
        }
        #endregion
    }
}
