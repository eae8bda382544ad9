/*
 * An iNetX block package, described by its data type, bytes per block and number of blocks.
 */
namespace IXVIVEL.XidML.Packages
{
    public interface IiNetXBlockPackage : IPackage, IiNetXPackage
    {
        string DataType { get; set; }
        int BytesPerBlock { get; set; }
        int NumberOfBlock { get; set; }
    }
}
