/*
 * An iNetX parser aligned package with a data type and a target size in bytes.
 */
namespace IXVIVEL.XidML.Packages
{
    public interface IiNetXParserAlignedPackage : IPackage, IiNetXPackage
    {
        string DataType { get; set; }
        int TargetSizeInBytes { get; set; }
    }
}
