namespace IXVIVEL.XidML
{
    /// <summary>
    /// An offset given in bits.
    /// </summary>
    public interface IOffsetBitsPackageCoordinate : IPackageCoordinate
    {
    }
}
