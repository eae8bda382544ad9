using IXVIVEL.XidML.Common;

namespace IXVIVEL.XidML.Descriptors.Algorithms
{
    /// <summary>
    /// Default static XML encapsulations for URL Defined algorithms.
    /// </summary>
    internal class UrlDefinedAlgorithmHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a URL Defined algorithm.
        /// </summary>
        public string GetDefaultXML()
        {
            // Returns the URL-defined template, whose empty URL element is left for the editor to
            // set.
            return UrlDefinedAlgorithmDescriptor_3_0.GetDefaultXML();
        }
        #endregion
    }
}
