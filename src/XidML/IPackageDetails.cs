using System.Collections.Generic;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining the PackageDetails associate with a link.
    /// </summary>
    public interface IPackageDetails
    {
        /// <summary>
        /// Gets/Sets the flag indicating whether or not this is a package reference.
        /// </summary>
        bool IsPackageReference { get; set; }

        /// <summary>
        /// Gets the name of the mode.
        /// </summary>
        string Mode { get; }

        /// <summary>
        /// Gets the Modes for the Package Details object.
        /// </summary>
        IList<string> Modes { get; } 

        /// <summary>
        /// Determines if there is a package with no mode.
        /// </summary>
        bool HasPackageWithNoMode { get; }

        /// <summary>
        /// Gets the name of the package.
        /// </summary>
        string PackageName { get; }

        /// <summary>
        /// Gets the package associated with the package details object.
        /// </summary>
        IPackage Package { get; }
    }
}
