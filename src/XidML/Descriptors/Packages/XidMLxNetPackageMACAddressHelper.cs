using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// xNet Package MAC Addresses.
    /// </summary>
    internal class XidMLxNetPackageMACAddressHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the defaultXML for a 
        /// xNet Package MAC Address.
        /// </summary>
        public string GetDefaultXML()
        {
            // The MAC address template is taken from MACAddressDescriptor_3_0, so its content is
            // decided there.
            return MACAddressDescriptor_3_0.GetDefaultXML();
        }
        #endregion
    }
}
