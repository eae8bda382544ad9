/*
 * Immutable set of default remote terminal and subaddress values for a message's source and
 * destination, each paired with a flag saying whether that value may be set.
 * MILSTD1553DestinationProxy reads the destination half, through the shared information provider,
 * when its message has no Destination element.
 */
using IXVIVEL.Common.DataTypes;
namespace IXVIVEL.XidML.Packages
{
    public class MILSTD1553MessageInformation
    {
        /// <summary>
        /// Each default comes before its flag, and source comes before destination. The two enum
        /// types and the four bools are easy to swap without a compile error, so keep this order at
        /// every call.
        /// </summary>
        internal MILSTD1553MessageInformation(MILSTD1553RemoteTerminalValues sourceRemoteTerminal, bool canSetSourceRemoteTerminalValue, MILSTD1553SubAddressValues sourceSubAddress, bool canSetSourceSubaddressValue, MILSTD1553RemoteTerminalValues destinationRemoteTerminal, bool canSetDestinationRemoteTerminalValue, MILSTD1553SubAddressValues destinationSubAddress, bool canSetDestinationSubaddressValue)
        {
            this.DefaultSourceRemoteTerminalValue = sourceRemoteTerminal;
            this.CanSetSourceRemoteTerminalValue = canSetSourceRemoteTerminalValue;
            this.DefaultSourceSubaddressValue = sourceSubAddress;
            this.CanSetSourceSubaddressValue = canSetSourceSubaddressValue;
            this.DefaultDestinationRemoteTerminalValue = destinationRemoteTerminal;
            this.CanSetDestinationRemoteTerminalValue = canSetDestinationRemoteTerminalValue;
            this.DefaultDestinationSubaddressValue = destinationSubAddress;
            this.CanSetDestinationSubaddressValue = canSetDestinationSubaddressValue;
        }

        public MILSTD1553RemoteTerminalValues DefaultSourceRemoteTerminalValue { get; }

        public bool CanSetSourceRemoteTerminalValue { get; }

        public MILSTD1553SubAddressValues DefaultSourceSubaddressValue { get; }

        public bool CanSetSourceSubaddressValue { get; }

        public MILSTD1553RemoteTerminalValues DefaultDestinationRemoteTerminalValue { get; }

        public bool CanSetDestinationRemoteTerminalValue { get; }

        public MILSTD1553SubAddressValues DefaultDestinationSubaddressValue { get; }

        public bool CanSetDestinationSubaddressValue { get; }

    }
}
