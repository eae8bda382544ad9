/*
 * Holds a CAN bus message identifier as a read-only kind and a text value; SetMessageValue sets
 * both together.
 */
using System;
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    public interface ICANBusMessageIdentifier
    {
        CANBusIdentifierTypes Type { get; }

        void SetMessageValue(CANBusIdentifierTypes type, String value);

        String Value { get; }
    }
}
