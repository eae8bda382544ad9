/*
 * Network location value whose element text is read as an IP address; every constructor only
 * passes its input on to NetworkLocationValue.
 */
using System.Net;
using System.Xml.XPath;
using IXVIVEL.Base;
using IXVIVEL.XidML.Builder;
using IXVIVEL.XidML.Common;

namespace IXVIVEL.XidML.Packages
{
    internal class IPAddressNetworkLocationValue : NetworkLocationValue, IIPAddressNetworkLocationValue
    {
        internal IPAddressNetworkLocationValue()
        {
        }

        internal IPAddressNetworkLocationValue(string xml) : base(xml)
        {
        }

        internal IPAddressNetworkLocationValue(XPathNavigator navigator) : base(navigator)
        {
        }

        internal IPAddressNetworkLocationValue(IXidMLNode rootXidMLNode) : base(rootXidMLNode)
        {
        }

        public IPAddress Value
        {
            get
            {
                return this.GetIPAddress();
            }
        }

        /// <summary>
        /// Missing or empty text gives null rather than an exception, while text that
        /// IPAddress.Parse rejects, such as "abc", throws FormatException.
        /// </summary>
        IPAddress GetIPAddress()
        {
            IPAddress ipAddress = null;
            string ipAddressString = this.ValueAsString;
            if (!string.IsNullOrEmpty(ipAddressString))
            {
                ipAddress = IPAddress.Parse(ipAddressString);
            }
            return ipAddress;
        }
    }
}
