using System;
using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Specifies a contract for describing the properties of a RS232 package.
    /// </summary>
    public interface IRS232PackageProperties : IPackageProperties
    {
        #region Methods

        /// <summary>
        /// Gets/Sets the number of bytes in the package. It is nullable, so null stands for no
        /// stated size; HasBytesPerPackage tells whether a value exists.
        /// </summary>
        System.Nullable<int> BytesPerPackage { get; set; }

        /// <summary>
        /// Determines if the package has a BytesPerPackage.
        /// </summary>
        bool HasBytesPerPackage { get; }

        /// <summary>
        /// Gets the Start Identifier object of the package.
        /// </summary>
        IRS232SequenceIdentifier StartIdentifier { get; }

        /// <summary>
        /// Gets the Stop Identifier object of the package.
        /// </summary>
        IRS232SequenceIdentifier EndIdentifier { get; }

        /// <summary>
        /// Determines if the package has a Start Identifier.
        /// </summary>
        bool HasStartIdentifier { get; }

        /// <summary>
        /// Determines if the package has a Stop Identifier.
        /// </summary>
        bool HasStopIdentifier { get; }

        /// <summary>
        /// Creates a Start Identifier object for the package.
        /// </summary>
        void AddStartIdentifier();

        /// <summary>
        /// Creates a Stop Identifier object for the package.
        /// </summary>
        void AddStopIdentifier();

        #endregion
    }
}
