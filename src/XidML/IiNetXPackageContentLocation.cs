/*
 * Content location whose offset is set as a count of bytes.
 */
namespace IXVIVEL.XidML
{
    public interface IiNetXPackageContentLocation : IPackageContentLocation
    {
        void SetOffset(int bytes);
    }
}
