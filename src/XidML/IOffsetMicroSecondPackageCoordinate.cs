namespace IXVIVEL.XidML
{
    /// <summary>
    /// An offset given in microseconds.
    /// </summary>
    public interface IOffsetMicroSecondPackageCoordinate : IPackageCoordinate
    {
    }
}
