namespace IXVIVEL.XidML
{
    /// <summary>
    /// A Chapter 10 CAN Format 0 package.
    /// </summary>
    public interface IChapter10CANFormat0Package : IChapter10Package
    {
    }
}
