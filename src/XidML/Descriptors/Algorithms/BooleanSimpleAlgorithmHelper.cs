using IXVIVEL.XidML.Common;

namespace IXVIVEL.XidML.Descriptors.Algorithms
{
    /// <summary>
    /// Default static XML encapsulations for Boolean Simple algoritms.
    /// </summary>
    internal class BooleanSimpleAlgorithmHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a Boolean Simple algorithm.
        /// </summary>
        public string GetDefaultXML()
        {
            // Returns the Boolean-Simple template, whose {0} placeholder still awaits formatting.
            return BooleanSimpleAlgorithmDescriptor_3_0.GetDefaultXML();
        }
        #endregion
    }
}
