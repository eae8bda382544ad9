namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining a PackageReference object.
    /// </summary>
    public interface IPackageReference
    {
        /// <summary>
        /// Gets/Sets the name of the PackageReference.
        /// </summary>
        string Name { get; set; }
    }
}
