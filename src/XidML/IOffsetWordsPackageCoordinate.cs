namespace IXVIVEL.XidML
{
    /// <summary>
    /// An offset given in words.
    /// </summary>
    public interface IOffsetWordsPackageCoordinate : IPackageCoordinate
    {
    }
}
