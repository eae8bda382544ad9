namespace IXVIVEL.XidML
{
    /// <summary>
    /// A MIL-STD-1553 remote terminal.
    /// </summary>
    public interface IRemoteTerminal
    {
    }
}
