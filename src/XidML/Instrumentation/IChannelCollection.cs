namespace IXVIVEL.XidML.Instrumentation
{
    /// <summary>
    /// Channels looked up by name.
    /// </summary>
    public interface IChannelCollection : INamedItemCollection<IChannel>
    {
    }
}
