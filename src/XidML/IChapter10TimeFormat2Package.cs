namespace IXVIVEL.XidML
{
    /// <summary>
    /// A Chapter 10 Time Format 2 package.
    /// </summary>
    public interface IChapter10TimeFormat2Package : IChapter10Package
    {
    }
}
