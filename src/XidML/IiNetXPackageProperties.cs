/*
 * Package properties extended with a stream identifier held as a string.
 */
namespace IXVIVEL.XidML
{
    public interface IiNetXPackageProperties : IPackageProperties
    {
        string StreamID { get; set; }
    }
}
