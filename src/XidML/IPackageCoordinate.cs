namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining a PackageCoordinate object.
    /// </summary>
    public interface IPackageCoordinate
    {
        /// <summary>
        /// Gets the name of the PackageCoordinate.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets/Sets the value of the PackageCoordinate.
        /// </summary>
        string Value { get; set; }
    }
}
