namespace IXVIVEL.XidML.Descriptors.Algorithms
{
    /// <summary>
    /// Default static XML encapsulations for bitmap algorithms.
    /// </summary>
    internal class BitmapAlgorithmDescriptor_3_0
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a bitmap algorithm.
        /// </summary>
        public static string GetDefaultXML()
        {
		    // The algorithm starts with no content between its tags; the {0} placeholder fills the
		    // Name attribute.
		    string stringXML = "<Bitmap  Name=\"{0}\">";
		    stringXML +=		"</Bitmap>";

            return stringXML;
        }
        #endregion
    }
}
