namespace IXVIVEL.XidML
{
    /// <summary>
    /// An offset in bits within a minor frame.
    /// </summary>
    public interface IMinorFrameOffsetBitsPackageCoordinate : IPackageCoordinate
    {
    }
}
