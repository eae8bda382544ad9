/*
 * Named string value placed at a package coordinate offset, which can be set in bits, bytes or
 * words.
 */
namespace IXVIVEL.XidML.Packages
{
    public interface IHashBinary
    {
        string Name { get; set; }
        string Value { get; set; }
        IPackageCoordinate Offset { get; }
        void SetBitOffset(int value);
        void SetByteOffset(int value);
        void SetWordOffset(int value);
    }
}
