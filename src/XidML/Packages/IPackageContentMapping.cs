/*
 * Base content mapping: a reference flag, a list of content locations, and a test for whether a
 * location is present.
 */
using System.Collections.Generic;

namespace IXVIVEL.XidML.Packages
{
    public interface IPackageContentMapping
    {
        bool IsReference { get; }
        IList<IPackageContentLocation> Locations { get; }

        bool LocationExists(IPackageContentLocation location);
    }
}
