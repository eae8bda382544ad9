namespace IXVIVEL.XidML
{
    /// <summary>
    /// A Chapter 10 MIL-STD-1553 Format 1 package.
    /// </summary>
    public interface IChapter10MILSTD1553Format1Package : IChapter10Package
    {
    }
}
