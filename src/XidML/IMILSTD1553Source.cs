using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// The transmitting end point of a MIL-STD-1553 message.
    /// </summary>
    public interface IMILSTD1553Source : IMILSTD1553EndPoint, IPackageSource
    {
    }
}
