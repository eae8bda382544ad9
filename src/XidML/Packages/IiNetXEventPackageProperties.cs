/*
 * Properties of an iNetX event package, which hold a collection of labelled enumerations.
 * Enumerations can be checked for, added and removed by value, and the value can be given either
 * as a string or as an integer.
 */
using System.Collections.Generic;

namespace IXVIVEL.XidML.Packages
{
    public interface IiNetXEventPackageProperties : IiNetXPackageProperties, IPackageProperties
    {
        ICollection<IEventEnumeration> Enumerations { get; }

        bool EnumerationExists(string value);
        bool EnumerationExists(int value);

        /// <summary>
        /// Each enumeration pairs a label with a value.
        /// </summary>
        void AddEnumeration(string label, string value);
        void AddEnumeration(string label, int value);

        void RemoveEnumeration(string value);
        void RemoveEnumeration(int value);
    }
}
