namespace IXVIVEL.XidML
{
    /// <summary>
    /// Package details looked up by name.
    /// </summary>
    public interface IPackageDetailsCollection : INamedItemCollection<IPackageDetails>
    {
    }
}
