namespace IXVIVEL.XidML.Packages
{
    /// <summary>
    /// An offset given as an identifier.
    /// </summary>
    public interface IOffsetIdentifierPackageCoordinate : IPackageCoordinate
    {
    }
}
