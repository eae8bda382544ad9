namespace IXVIVEL.XidML
{
    /// <summary>
    /// The common base of the Chapter 10 time packages.
    /// </summary>
    public interface IChapter10TimeBasePackage : IChapter10Package
    {
    }
}
