namespace IXVIVEL.XidML.Packages
{
    /// <summary>
    /// Named collection of package details.
    /// </summary>
    /// <seealso cref="IXVIVEL.XidML.NamedItemCollection&lt;IXVIVEL.XidML.IPackageDetails&gt;" />
    /// <seealso cref="IPackageDetailsCollection" />
    internal class PackageDetailsCollection : NamedItemCollection<IPackageDetails>, IPackageDetailsCollection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PackageDetailsCollection"/> class.
        /// </summary>
        internal PackageDetailsCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageDetailsCollection"/> class.
        /// </summary>
        /// <param name="capacity">The capacity.</param>
        internal PackageDetailsCollection(int capacity)
            : base(capacity)
        {
        }
    }
}
