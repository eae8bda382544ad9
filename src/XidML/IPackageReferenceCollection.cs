namespace IXVIVEL.XidML
{
    /// <summary>
    /// Package references looked up by name.
    /// </summary>
    public interface IPackageReferenceCollection : INamedItemCollection<IPackageReference>
    {
    }
}
