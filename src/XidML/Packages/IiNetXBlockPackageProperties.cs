/*
 * Properties of an iNetX block package: the data type, the number of blocks and the bytes per
 * block.
 */
namespace IXVIVEL.XidML.Packages
{
    public interface IiNetXBlockPackageProperties : IiNetXPackageProperties, IPackageProperties
    {
        string DataType { get; set; }

        int NumberOfBlocks { get; set; }

        int BytesPerBlock { get; set; }
    }
}
