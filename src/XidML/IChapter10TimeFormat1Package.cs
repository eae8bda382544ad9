namespace IXVIVEL.XidML
{
    /// <summary>
    /// A Chapter 10 Time Format 1 package.
    /// </summary>
    public interface IChapter10TimeFormat1Package : IChapter10Package
    {
    }
}
