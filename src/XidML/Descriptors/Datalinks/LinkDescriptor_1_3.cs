using IXVIVEL.XidML.Common;

namespace IXVIVEL.XidML.Descriptors.Datalinks
{
    /// <summary>
    /// Default static XML encapsulations for Datalinks.
    /// </summary>
    internal class LinkDescriptor_1_3 : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a datalink.
        /// </summary>
        public string GetDefaultXML()
        {
			// The closing tag ends in a space, "</Link >", which XML allows; the Type child starts
			// empty.
			string stringXML = "<Link  Name=\"{0}\">";
			stringXML +=			"    <Type/>";
			stringXML +=			"</Link >";

            return stringXML;
        }
        #endregion
    }
}
