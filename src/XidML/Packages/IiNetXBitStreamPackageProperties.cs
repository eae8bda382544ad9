/*
 * Properties of an iNetX bit stream package: a data type and a size in bytes.
 */
namespace IXVIVEL.XidML.Packages
{
    public interface IiNetXBitStreamPackageProperties : IiNetXPackageProperties, IPackageProperties
    {
        string DataType { get; set; }

        int SizeInBytes { get; set; }
    }
}
