namespace IXVIVEL.XidML
{
    /// <summary>
    /// A Chapter 10 UART Format 0 package.
    /// </summary>
    public interface IChapter10UARTFormat0Package : IChapter10Package
    {
    }
}
