using System.Collections.Generic;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining a data content location.
    /// </summary>
    public interface IPackageContentLocation
    {
        /// <summary>
        /// Gets/Sets the offset in the Package where the associated content begins.
        /// </summary>
        IPackageCoordinate Offset { get; set; }

        /// <summary>
        /// Gets the offset coordinate reference system.
        /// </summary>
        IDictionary<string, IPackageCoordinate> Coordinates { get; }

        /// <summary>
        /// Defines the Occurrences of the parameter each time the package is transmitted
        /// Defaults to 1 to save space
        /// </summary>
        int Occurrences { get; set; }

        /// <summary>
        /// Defines the number of coordinates, one coordinate for the location and then the subsequent ones for subsets of the parameter
        /// </summary>
        int LocationCoordinateCount { get; }
    }
}
