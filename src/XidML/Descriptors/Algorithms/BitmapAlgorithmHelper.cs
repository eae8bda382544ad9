using IXVIVEL.XidML.Common;

namespace IXVIVEL.XidML.Descriptors.Algorithms
{
    /// <summary>
    /// Default static XML encapsulations for bitmap algorithms.
    /// </summary>
    internal class BitmapAlgorithmHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a bitmap algorithm.
        /// </summary>
        public string GetDefaultXML()
        {
            // Returns the Bitmap template, whose {0} placeholder still awaits formatting.
            return BitmapAlgorithmDescriptor_3_0.GetDefaultXML();
        }
        #endregion
    }
}
