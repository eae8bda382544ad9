namespace IXVIVEL.XidML
{
    /// <summary>
    /// A Chapter 10 PCM Format 1 package.
    /// </summary>
    public interface IChapter10PCMFormat1Package : IChapter10Package
    {
    }
}
