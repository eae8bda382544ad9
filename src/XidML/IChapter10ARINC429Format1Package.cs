namespace IXVIVEL.XidML
{
    /// <summary>
    /// A Chapter 10 ARINC 429 Format 1 package.
    /// </summary>
    public interface IChapter10ARINC429Format1Package : IChapter10Package
    {
    }
}
