using System;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining a wildcard packet location.
    /// </summary>
    public interface IWildcardPacketLocation
    {
        /// <summary>
        /// Gets the network location value object containing the IPAddress.
        /// </summary>
        IXVIVEL.XidML.Packages.INetworkLocationValue IPAddress { get; }
    
        /// <summary>
        /// Sets the IPAddress value.
        /// </summary>
        /// <param name="value"></param>
        void SetIPAddressValue(string value);

        /// <summary>
        /// Sets the IPAddress as a wild card.
        /// </summary>
        /// <param name="value"></param>
        void SetIPAddressWildcard(string value);

        /// <summary>
        /// Sets the IPAddress as any.
        /// </summary>
        void SetIPAddressAny();

        /// <summary>
        /// Gets the network location value object containing the Port information.
        /// </summary>
        IXVIVEL.XidML.Packages.INetworkLocationValue Port { get; set; }

        /// <summary>
        /// Sets the port as a string value
        /// </summary>
        /// <param name="value"></param>
        void SetPortValue(string value);

        /// <summary>
        /// Sets the port as a int value
        /// </summary>
        /// <param name="value"></param>
        void SetPortValue(Int32 value);

        /// <summary>
        /// Sets the port as a wildcard
        /// </summary>
        /// <param name="value"></param>
        void SetPortWildcard(string value);

        /// <summary>
        /// Sets the port as any
        /// </summary>
        void SetPortAny();

        /// <summary>
        /// Determines if a MACAddress exists.
        /// </summary>
        bool HasMACAddress { get; }

        /// <summary>
        /// Gets the network location value object containing the MACAddress information.
        /// </summary>
        IXVIVEL.XidML.Packages.INetworkLocationValue MACAddress { get; }

        /// <summary>
        /// Adds a network location value object for the MACAddress information.
        /// </summary>
        /// <returns></returns>
        IXVIVEL.XidML.Packages.INetworkLocationValue AddMACAddress();

        /// <summary>
        /// Removes the MACAddress object.
        /// </summary>
        void RemoveMACAddress();

        /// <summary>
        /// Sets the MACAddress value
        /// </summary>
        /// <param name="value"></param>
        void SetMACAddressValue(string value);

        /// <summary>
        /// Sets the MACAddress as a wildcard
        /// </summary>
        /// <param name="value"></param>
        void SetMACAddressWildcard(string value);

        /// <summary>
        /// Sets the MACAddress as any
        /// </summary>
        void SetMACAddressAny();
    }
}
