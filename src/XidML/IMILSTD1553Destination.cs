using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// The receiving end point of a MIL-STD-1553 message.
    /// </summary>
    public interface IMILSTD1553Destination : IMILSTD1553EndPoint, IPackageDestination
    {
    }
}
