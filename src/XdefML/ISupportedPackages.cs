namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the elements of a xdefml supported packages
    /// </summary>
    public interface ISupportedPackages
    {
        /// <summary>
        /// Gets or sets the supported packages number
        /// </summary>
        int? Number { get; set; }

        /// <summary>
        /// Gets or sets the identical package definitions flag
        /// </summary>
        bool? IdenticalPackageDefintions { get; set; }

        /// <summary>
        /// Gets the supported package types
        /// </summary>
        ISimpleCollection<string> PackageTypes { get; }
    }
}
