/*
 * CAN bus package properties that combine the message identifier with a named set of hash
 * binaries. Each hash binary is added with a value and a package content location, and is then
 * looked up, checked or removed by name.
 */
using System;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML
{
    public interface ICANBusMessagePackageProperties : IPackageProperties
    {
        ICANBusMessageIdentifier Identifier { get; }

        IHashBinaryCollection HashBinaries { get; }

        IHashBinary AddHashBinary(String name, String value, IPackageContentLocation offset);

        IHashBinary GetHashBinary(String name);

        void RemoveHashBinary(String name);

        Boolean HashBinaryExists(String name);
    }
}
