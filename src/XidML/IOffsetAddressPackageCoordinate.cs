namespace IXVIVEL.XidML
{
    /// <summary>
    /// An offset given as an address.
    /// </summary>
    public interface IOffsetAddressPackageCoordinate : IPackageCoordinate
    {
    }
}
