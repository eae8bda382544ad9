/*
 * Base for packet locations held as an element with IPAddress, Port and optional MACAddress
 * children. Each address can be read as text or as a typed value. Setters validate, write the
 * child element (creating it when missing), and then call the abstract Update that each derived
 * class supplies. Getters only read the child text and give null typed values when it is empty. A
 * MACAddress child is added from a default descriptor template and removed by path.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using IXVIVEL.XidML.Common;

namespace IXVIVEL.XidML.Packages
{
    /// <summary>
    /// This class describes the standard IPAddress + Port pair.
    /// </summary>
    internal abstract class PacketLocation : XidMLObject
    {
        /// <summary>
        /// Called after every successful write in this class, once the XML has been changed.
        /// </summary>
        abstract internal void Update();

        /// <summary>
        /// Null or empty text throws ArgumentNullException, and text that
        /// NetworkLocationValueValidator rejects throws NotAValidIPAddressException; both happen
        /// before any XML changes. A missing IPAddress child is appended to the root.
        /// </summary>
        private void SetIPAddressAsString(string value)
        {
            if (String.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }
            if (!NetworkLocationValueValidator.IsValidIPAddress(value))
            {
                throw new NotAValidIPAddressException("IP value does not match '[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}'");
            }
            IXidMLNode rootXidMLNode = this.GetRootXidMLNode();
            IXidMLNode ipAddressNode = rootXidMLNode.SelectSingleNode("./IPAddress");
            if (ipAddressNode != null)
            {
                ipAddressNode.Value = value;
            }
            else
            {
                rootXidMLNode.AppendChild("IPAddress", value);
            }
            this.Update();
        }

        /// <summary>
        /// IP address value
        /// </summary>
        public IPAddress IPAddress
        {
            get
            {
                return this.GetIPAddress();
            }
            set
            {
                this.SetIPAddressAsString(value.ToString());
            }
        }

        public string IPAddressAsString
        {
            get
            {
                return this.GetIPAddressAsString();
            }
            set
            {
                this.SetIPAddressAsString(value);
            }
        }

        string GetIPAddressAsString()
        {
            return this.GetValueAtXPath("./IPAddress");
        }

        /// <summary>
        /// Returns null when the IPAddress child is missing or empty; text that IPAddress.Parse
        /// rejects throws FormatException.
        /// </summary>
        IPAddress GetIPAddress()
        {
            IPAddress ipAddress = null;
            string ipAddressString = this.GetIPAddressAsString();
            if (!String.IsNullOrEmpty(ipAddressString))
            {
                ipAddress = IPAddress.Parse(ipAddressString);
            }
            return (ipAddress);
        }

        /// <summary>
        /// Any non-empty text is stored; the value is not checked to be a number or a port in
        /// range.
        /// </summary>
        private void SetPort(string value)
        {
            if (String.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }
            IXidMLNode rootXidMLNode = this.GetRootXidMLNode();
            IXidMLNode portNode = rootXidMLNode.SelectSingleNode("./Port");
            if (portNode != null)
            {
                portNode.Value = value;
            }
            else
            {
                rootXidMLNode.AppendChild("Port", value);
            }
            this.Update();
        }

        string GetPort()
        {
            string port = this.GetValueAtXPath("./Port");
            return (port);
        }

        public string Port
        {
            get
            {
                return this.GetPort();
            }
            set
            {
                this.SetPort(value);
            }
        }

        /// <summary>
        /// Port and PortAsString share the same getter and setter, so both read and write the same
        /// text.
        /// </summary>
        public string PortAsString
        {
            get
            {
                return this.GetPort();
            }
            set
            {
                this.SetPort(value);
            }
        }

        /// <summary>
        /// Validation runs before any write. An existing MACAddress child is overwritten, and a
        /// missing one is inserted directly after Port, so it follows the port in element order.
        /// </summary>
        void SetMACAddressAsString(string value)
        {
            if (String.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }
            if (!NetworkLocationValueValidator.IsValidMACAddress(value))
            {
                throw new NotAValidMACAddressException(String.Format(CultureInfo.InvariantCulture, "IP value does not match '[0-9a-fA-F][0-9a-fA-F]-[0-9a-fA-F][0-9a-fA-F]-[0-9a-fA-F][0-9a-fA-F]-[0-9a-fA-F][0-9a-fA-F]-[0-9a-fA-F][0-9a-fA-F]-[0-9a-fA-F][0-9a-fA-F]'"));
            }
            IXidMLNode rootXidMLNode = this.GetRootXidMLNode();
            IXidMLNode macAddressNode = rootXidMLNode.SelectSingleNode("./MACAddress");
            if (macAddressNode != null)
            {
                macAddressNode.Value = value;
            }
            else
            {
                IXidMLNode portNode = rootXidMLNode.SelectSingleNode("./Port");
                if (portNode != null)
                {
                    if (!portNode.InsertAfter("MACAddress", value))
                    {
                        throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "DefaultDataBitsPerWord", new object[] { value }));
                    }
                }
            }
            this.Update();
        }

        /// <summary>
        /// True when the root has a MACAddress child, whatever its text.
        /// </summary>
        bool GetHasMACAddress()
        {
            bool hasMacAddress = false;
            hasMacAddress = this.GetRootXidMLNode().NodeExists("./MACAddress");
            return hasMacAddress;
        }

        public bool HasMACAddress
        {
            get
            {
                return this.GetHasMACAddress();
            }
        }

        string GetMACAddressAsString()
        {
            return this.GetValueAtXPath("./MACAddress");
        }

        /// <summary>
        /// Returns null when the MACAddress child is missing or empty; otherwise the stored text is
        /// passed to PhysicalAddress.Parse.
        /// </summary>
        PhysicalAddress GetMACAddress()
        {
            PhysicalAddress macAddress = null;
            string macAddressValue = this.GetMACAddressAsString();
            if (!String.IsNullOrEmpty(macAddressValue))
            {
                macAddress = PhysicalAddress.Parse(macAddressValue);
            }
            return macAddress;
        }

        public PhysicalAddress MACAddress
        {
            get
            {
                return this.GetMACAddress();
            }
            set
            {
                // PhysicalAddress.ToString gives twelve hex digits with no separators, such as
                // 001A2B3C4D5E, which the pattern splits into pairs to give 00-1A-2B-3C-4D-5E. An
                // address that does not match, such as PhysicalAddress.None with its empty text,
                // leaves convertedValue empty, and SetMACAddressAsString then throws
                // ArgumentNullException.
                Regex reg = new Regex("([\\da-fA-f]{2})([\\da-fA-f]{2})([\\da-fA-f]{2})([\\da-fA-f]{2})([\\da-fA-f]{2})([\\da-fA-f]{2})");
                string convertedValue = String.Empty;
                if (reg.IsMatch(value.ToString()))
                {
                    convertedValue = reg.Replace(value.ToString(), "$1-$2-$3-$4-$5-$6");
                }
                this.SetMACAddressAsString(convertedValue);
            }
        }

        public string MACAddressAsString
        {
            get
            {
                return this.GetMACAddressAsString();
            }
            set
            {
                this.SetMACAddressAsString(value);
            }
        }

        /// <summary>
        /// Adds a Media Access Control (MAC) addressto the packet location.
        /// </summary>
        public void AddMACAddress()
        {
            // The root node is checked for an existing MACAddress child, so a second one is
            // refused with MACAddressAlreadyExistsException.
            IXidMLNode macAddressNode = this.GetRootXidMLNode();
            if (macAddressNode.NodeExists("MACAddress"))
            {
                throw new MACAddressAlreadyExistsException();
            }
            // The default MACAddress XML comes from the descriptor for the IENAEthernetUDPBasic
            // package type, whatever the derived class, and is appended at the end of the root.
            this.GetRootXidMLNode().AppendXMLTree(mXidMLDescriptor.GetPackagePartDescriptor().GetMACAddressDescriptor(IXVIVEL.Common.DataTypes.PackageTypes.IENAEthernetUDPBasic).GetDefaultXML());
            this.Update();
        }

        /// <summary>
        /// Removes a Media Access Control (MAC) address to the packet location.
        /// </summary>
        public void RemoveMACAddress()
        {
            // Throws NonExistentMACAddressException when there is no MACAddress; otherwise only
            // the first MACAddress child is removed.
            if (!this.HasMACAddress)
            {
                throw new NonExistentMACAddressException();
            }
            this.GetRootXidMLNode().RemoveFirstMatchingNodeAtXPath("./MACAddress");
            this.Update();
        }
    }
}
