using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Hash binaries looked up by name.
    /// </summary>
    public interface IHashBinaryCollection : INamedItemCollection<IHashBinary>
    {
    }
}
