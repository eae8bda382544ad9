namespace IXVIVEL.XidML
{
    /// <summary>
    /// A memory storage location is given by the text of its address.
    /// </summary>
    public interface IMemoryStoragePackageContentLocation : IPackageContentLocation
    {
        void SetOffset(string address);
    }
}
