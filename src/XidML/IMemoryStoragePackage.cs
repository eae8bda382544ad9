namespace IXVIVEL.XidML
{
    /// <summary>
    /// A package laid out in memory storage.
    /// </summary>
    public interface IMemoryStoragePackage : IPackage
    {
    }
}
