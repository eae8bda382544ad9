/*
 * Maps parameter names to lists of package content locations, which are added per name and read
 * back by name.
 */
using System.Collections.Generic;

namespace IXVIVEL.XidML.Packages
{
    public interface IParameterLocationCollection
    {
        ICollection<string> ParameterNames { get; }

        void Add(string parameterName, IList<IPackageContentLocation> locations);

        IList<IPackageContentLocation> GetParameterLocations(string parameterName);
    }
}
