using System;
using System.Net;
using System.Net.NetworkInformation;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for a IPacket Location object.
    /// </summary>
    public interface IPacketLocation
    {
        /// <summary>
        /// Gets/Sets the address of an IP Packet.
        /// </summary>
        IPAddress IPAddress { get; set; }
        
        /// <summary>
        /// Gets/Sets the IP Address of an IP Packet as a string.
        /// </summary>
        string IPAddressAsString { get; set; }

        /// <summary>
        /// Gets/Sets the port of an IP Packet.
        /// </summary>
        string Port { get; set; }

        /// <summary>
        /// Gets/Sets the port of an IP Packet as a string.
        /// </summary>
        string PortAsString { get; set; }

        /// <summary>
        /// Determines if an IPacket Location object contains MAC information.
        /// </summary>
        bool HasMACAddress { get; }


        /// <summary>
        /// Adds an MAC address to the IP Packet Location objet.
        /// </summary>
        void AddMACAddress();

        /// <summary>
        /// Gets/Sets the Mac Address within the IP Packet Location object.
        /// </summary>
        PhysicalAddress MACAddress { get; set; }

        /// <summary>
        /// Gets/Sets the Mac Address within the IP Packet Location object as a String.
        /// </summary>
        string MACAddressAsString { get; set; }

        /// <summary>
        /// Removes the MAC address from the IP Packet Location object.
        /// </summary>
        void RemoveMACAddress();

    }
}
