using System.Xml.XPath;
using System.Net.NetworkInformation;

namespace IXVIVEL.XidML.Packages
{
    internal partial class MACAddressNetworkLocationValue : NetworkLocationValue, IMACAddressNetworkLocationValue
    {
        internal MACAddressNetworkLocationValue()
        {
        }

        internal MACAddressNetworkLocationValue(string xml) : base(xml)
        {
        }

        internal MACAddressNetworkLocationValue(XPathNavigator navigator) : base(navigator)
        {
        }

        internal MACAddressNetworkLocationValue(IXidMLNode rootXidMLNode) : base(rootXidMLNode)
        {
        }

        /// <summary>
        /// Same XML storage as the base ValueAsString; the setter goes through SetMACAddress.
        /// </summary>
        public PhysicalAddress Value
        {
            get
            {
                return this.GetMACAddress();
            }
            set
            {
                this.SetMACAddress(value);
            }
        }
    }
}
