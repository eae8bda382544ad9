/*
 * An iNetX bit stream package with a data type and a size in bytes.
 */
namespace IXVIVEL.XidML.Packages
{
    public interface IiNetXBitStreamPackage : IPackage, IiNetXPackage
    {
        string DataType { get; set; }

        int SizeInBytes { get; set; }
    }
}
