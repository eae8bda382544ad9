/*
 * Properties of an iNetX parser aligned package: a data type and a target size in bytes.
 */
namespace IXVIVEL.XidML.Packages
{
    public interface IiNetXParserAlignedPackageProperties : IiNetXPackageProperties, IPackageProperties
    {
        string DataType { get; set; }

        int TargetSizeInBytes { get; set; }
    }
}
