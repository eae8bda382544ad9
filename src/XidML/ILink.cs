using System;
using System.Xml.XPath;
using IXVIVEL.XidML.Links;
using System.Collections.Generic;
using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// A link that carries a sequence of packages, per mode or in the default sequence, and holds
    /// its own settings. Packages may be owned by the link or only referenced by name.
    /// </summary>
    public interface ILink : IFtiComponent, ISettings
    {
        #region Properties

        /// <summary>
        /// Indicates the entity that can make effective use of the package.
        /// </summary>
        string Type { get; set; }

        /// <summary>
        /// Get the package Sequence for the link
        /// </summary>
        IPackageSequence PackageSequence { get; }

        /// <summary>
        /// List of modes that are used in this link
        /// </summary>
        IList<string> ModesUsed { get; }

        /// <summary>
        /// Gets the package sequence mappings for the specified mode
        /// </summary>
        /// <param name="mode">Mode to retrieve package sequence for</param>
        IModeAwarePackageSequence GetPackageSequence(string mode);

        /// <summary>
        /// Creates a new sequence number offset
        /// </summary>
        /// <param name="value">The value for the sequence offset</param>
        ISequenceNumberOffset CreateSequenceNumberOffset(int value);

        /// <summary>
        /// Creates a new microsecond offset
        /// </summary>
        /// <param name="value">The value for the microsecond offset</param>
        IMicroSecondOffset CreateMicrosecondOffset(double value);

        /// <summary>
        /// Creates a Packages Collection for this function
        /// </summary>
        IPackagesCollection Packages { get; }

        /// <summary>
        /// Gets the package details collection for a specified mode
        /// </summary>
        /// <param name="mode">The mode to retrieve details for</param>
        IPackageDetailsCollection GetPackageDetails(string mode);

        /// <summary>
        /// Retrieves the Package reference list for the default mode
        /// </summary>
        IPackageReferenceCollection PackageReferences { get; }

        /// <summary>
        /// Get the package reference list for the specified mode
        /// </summary>
        /// <param name="mode">The mode to retrieve the list for</param>
        IPackageReferenceCollection GetPackageReferences(string mode);

        #region Methods

        /// <summary>
        /// Adds a package reference to the default package sequence
        /// </summary>
        /// <param name="package">The package to reference</param>
        void AddPackageReference(IPackage package);

        /// <summary>
        /// Adds a package reference to the specified package sequence
        /// </summary>
        /// <param name="package">The package to reference</param>
        /// <param name="mode">The mode that the package sequence is in</param>
        void AddPackageReference(IPackage package, string mode);

        /// <summary>
        /// Adds a package reference with a microsecond offset to the default package sequence
        /// </summary>
        /// <param name="package">The package to reference</param>
        /// <param name="offset">The microsecond offset for the package in the sequence</param>
        void AddPackageReference(IPackage package, IMicroSecondOffset offset);

        /// <summary>
        /// Adds a package reference with a microsecond offset to the specified package sequence
        /// </summary>
        /// <param name="package">The package to reference</param>
        /// <param name="offset">The microsecond offset for the package in the sequence</param>
        /// <param name="mode">The mode that the package sequence is in</param>
        void AddPackageReference(IPackage package, IMicroSecondOffset offset, string mode);

        /// <summary>
        /// Adds a package reference with a sequence number offset to the default package sequence
        /// </summary>
        /// <param name="package">The package to reference</param>
        /// <param name="offset">The sequence number offset for the package in the sequence</param>
        void AddPackageReference(IPackage package, ISequenceNumberOffset offset);

        /// <summary>
        /// Adds a package reference with a sequence number offset to the specified package sequence
        /// </summary>
        /// <param name="package">The package to reference</param>
        /// <param name="offset">The sequence number offset for the package in the sequence</param>
        /// <param name="mode">The mode that the package sequence is in</param>
        void AddPackageReference(IPackage package, ISequenceNumberOffset offset, string mode);

        /// <summary>
        /// Adds a package reference to the default package sequence
        /// </summary>
        /// <param name="packageName">The name of the package to reference</param>
        void AddPackageReference(string packageName);

        /// <summary>
        /// Adds a package reference to the specified package sequence
        /// </summary>
        /// <param name="packageName">The name of the package to reference</param>
        /// <param name="mode">The mode that the package sequence should exist in</param>
        void AddPackageReference(string packageName, string mode);

        /// <summary>
        /// Add package references to the specified package sequence
        /// </summary>
        /// <param name="packageModeList">A collection of packages and modes that the package references should exist in</param>
        void AddPackageReferences(IList<Tuple<string, string>> packageModeList);

        /// <summary>
        /// Adds a package with a microsecond offset to the default package sequence
        /// </summary>
        /// <param name="packageName">The name of the package to reference</param>
        /// <param name="offset">The microsecond offset for the package in the sequence</param>
        void AddPackageReference(string packageName, IMicroSecondOffset offset);

        /// <summary>
        /// Adds a package with a microsecond offset to the specified package sequence
        /// </summary>
        /// <param name="packageName">The name of the package to reference</param>
        /// <param name="offset">the microsecond offset for the package in the sequence</param>
        /// <param name="mode">The mode that the package sequence should exist in</param>
        void AddPackageReference(string packageName, IMicroSecondOffset offset, string mode);

        /// <summary>
        /// Adds a package with a sequence number offset to the default package sequence
        /// </summary>
        /// <param name="packageName">The name of the package to reference</param>
        /// <param name="offset">The sequence number offset of the package to reference in the sequence</param>
        void AddPackageReference(string packageName, ISequenceNumberOffset offset);

        /// <summary>
        /// Adds a package with a sequence number to a specified package sequence
        /// </summary>
        /// <param name="packageName">The name of the package to reference</param>
        /// <param name="offset">the sequence number offset for the package in the sequence</param>
        /// <param name="mode">The mode that the package sequence should exist in</param>
        void AddPackageReference(string packageName, ISequenceNumberOffset offset, string mode);

        /// <summary>
        /// Adds a package to the default package sequence
        /// </summary>
        /// <param name="package">The package to reference</param>
        /// <returns>The package instance that is stored on the reference list</returns>
        IPackage AddPackage(IPackage package);

        /// <summary>
        /// Adds a package to the package sequence
        /// </summary>
        /// <param name="package">The package to add</param>
        /// <param name="mode">The mode of the package sequence to add the package</param>
        /// <returns>The package instance that is stored on the reference list</returns>
        IPackage AddPackage(IPackage package, string mode);

        /// <summary>
        /// Adds a package with a microsecond offset to the default package sequence
        /// </summary>
        /// <param name="package">The package to add</param>
        /// <param name="offset">The microsecond offset to use in the package sequence</param>
        /// <returns>The package instance that is stored on the reference list</returns>
        IPackage AddPackage(IPackage package, IMicroSecondOffset offset);

        /// <summary>
        /// Adds a package with a microsecond offset to the package sequence
        /// </summary>
        /// <param name="package">The package to add</param>
        /// <param name="offset">The microsecond offset for the package in the sequence</param>
        /// <param name="mode">The mode of the package sequence to add the package</param>
        /// <returns>The package instance that is stored on the reference list</returns>
        IPackage AddPackage(IPackage package, IMicroSecondOffset offset, string mode);

        /// <summary>
        /// Adds a package with a sequence number offset to the default package sequence
        /// </summary>
        /// <param name="package">The package to add</param>
        /// <param name="offset">The sequence number offset for the package in the sequence</param>
        /// <returns>The package instance that is stored on the reference list</returns>
        IPackage AddPackage(IPackage package, ISequenceNumberOffset offset);

        /// <summary>
        /// Adds a package with a sequence number offset to the package sequence
        /// </summary>
        /// <param name="package">The package to add</param>
        /// <param name="offset">The sequence number offset for the package in the sequence</param>
        /// <param name="mode">The mode of the package sequence to add the package</param>
        /// <returns>The package instance that is stored on the reference list</returns>
        IPackage AddPackage(IPackage package, ISequenceNumberOffset offset, string mode);

        /// <summary>
        /// Removes a package from the default package sequence
        /// </summary>
        /// <param name="package">The package to remove</param>
        void RemovePackage(IPackage package);

        /// <summary>
        /// Removes a package from the specified package sequence
        /// </summary>
        /// <param name="package">The package to remove</param>
        /// <param name="mode">The mode of the package sequence to remove the package from</param>
        void RemovePackage(IPackage package, string mode);

        /// <summary>
        /// Removes package references listed as pairs of package name and mode, each pair naming
        /// the package sequence to remove the reference from.
        /// </summary>
        void RemovePackageReferences(IList<Tuple<string, string>> packageModeList);

        /// <summary>
        /// Removes a package from the default package sequence
        /// </summary>
        /// <param name="packageName">The name of the package to remove from the default package sequence</param>
        void RemovePackage(string packageName);

        /// <summary>
        /// Removes a package to the default package sequence
        /// </summary>
        /// <param name="packageName">The name of the package to remove from the default package sequence</param>
        /// <param name="mode">The mode of the package sequence to remove the package from</param>
        void RemovePackage(string packageName, string mode);

        /// <summary>
        /// Remove packages from the specified package sequences
        /// </summary>
        /// <param name="packageModeList">Contains packages and package sequences to remove packages from</param>
        void RemovePackages(IList<Tuple<string, string>> packageModeList);

        /// <summary>
        /// Removes a package reference from the specified package sequence
        /// </summary>
        /// <param name="packageName">The name of the package to remove</param>
        /// <param name="mode">The mode of the package sequence to remove the package from</param>
        void RemovePackageReference(string packageName, string mode);

        /// <summary>
        /// Removes a package reference from the default package sequence
        /// </summary>
        /// <param name="packageName">The name of the package to remove</param>
        void RemovePackageReference(string packageName);

        /// <summary>
        /// Determines if a package exists in the default package sequence
        /// </summary>
        /// <param name="packageName">The package to check for</param>
        /// <returns></returns>
        bool PackageExists(string packageName);

        /// <summary>
        /// Determines if a package exists in a given package sequence
        /// </summary>
        /// <param name="packageName">The package to check for</param>
        /// <param name="mode">The package sequence to check if the package exists in</param>
        /// <returns></returns>
        bool PackageExists(string packageName, string mode);

        /// <summary>
        /// Determines if a package reference exists in the default package sequence
        /// </summary>
        /// <param name="packageName">The package to check for</param>
        /// <returns></returns>
        bool PackageReferenceExists(string packageName);

        /// <summary>
        /// Determines if a package reference exists in a given package sequence
        /// </summary>
        /// <param name="packageName">The package to check for</param>
        /// <param name="mode">The package sequence to check if the package exists in</param>
        /// <returns></returns>
        bool PackageReferenceExists(string packageName, string mode);

        /// <summary>
        /// Determines if a package instance exists in the default package sequence
        /// </summary>
        /// <param name="packageName">The package to check for</param>
        /// <returns></returns>
        bool PackageInstanceExists(string packageName);

        /// <summary>
        /// Determines if a package instance exists in a given package sequence
        /// </summary>
        /// <param name="packageName">The package to check for</param>
        /// <param name="mode">The package sequence to check if the package exists in</param>
        /// <returns></returns>
        bool PackageInstanceExists(string packageName, string mode);

        #endregion

        #endregion
    }
}
