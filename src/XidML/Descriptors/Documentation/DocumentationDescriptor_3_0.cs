using IXVIVEL.XidML.Common;

namespace IXVIVEL.XidML.Descriptors.Documentation
{
    /// <summary>
    /// Default static XML encapsulations for Documentation.
    /// </summary>
    internal class DocumentationDescriptor_3_0 : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a 
        /// documentation container.
        /// </summary>
        public string GetDefaultXML()
        {
			// The container starts with no children; documentation entries are added inside it by
			// the editor.
			string stringXML = "<Documentation>";
			stringXML +=			"</Documentation>";

            return stringXML;
        }
        #endregion
    }
}
