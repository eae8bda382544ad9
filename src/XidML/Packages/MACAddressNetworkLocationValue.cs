/*
 * Network location value whose element text is a MAC address, read and written as a
 * PhysicalAddress. The constructors pass straight to NetworkLocationValue. The setter rewrites
 * only the text of the element the object holds, so the element's name, and with it its Value,
 * Wildcard or Any type, stays as it was.
 */
using System;
using System.Globalization;
using System.Linq;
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

        /// <summary>
        /// Null when the element text is empty. The text is read in either case of hex digit.
        /// </summary>
        PhysicalAddress GetMACAddress()
        {
            PhysicalAddress macAddress = null;
            string macAddressString = this.ValueAsString;
            if (!string.IsNullOrEmpty(macAddressString))
            {
                // Upper-casing first lets text such as 00-1a-2b-3c-4d-5e parse the same as its
                // upper-case form.
                macAddress = PhysicalAddress.Parse(macAddressString.ToUpperInvariant());
            }
            return macAddress;
        }

        /// <summary>
        /// Writes the address as hex pairs joined by '-', for example 00-1A-2B-3C-4D-5E, the form
        /// NetworkLocationValueValidator accepts.
        /// </summary>
        void SetMACAddress(PhysicalAddress value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            // An address with no bytes, such as PhysicalAddress.None, joins to an empty string.
            string macAddressString = string.Join("-", value.GetAddressBytes().Select(b => b.ToString("X2", CultureInfo.InvariantCulture)).ToArray());
            // The path "." selects the root element itself, so its text is replaced and no child
            // element is added.
            this.GetRootXidMLNode().SelectSingleNode(".").Value = macAddressString;
        }
    }
}
