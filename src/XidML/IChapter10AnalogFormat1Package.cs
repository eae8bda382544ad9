namespace IXVIVEL.XidML
{
    /// <summary>
    /// A Chapter 10 Analog Format 1 package.
    /// </summary>
    public interface IChapter10AnalogFormat1Package : IChapter10Package
    {
    }
}
