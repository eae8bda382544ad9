namespace IXVIVEL.XidML
{
    /// <summary>
    /// An offset given in bytes.
    /// </summary>
    public interface IOffsetBytesPackageCoordinate : IPackageCoordinate
    {
    }
}
