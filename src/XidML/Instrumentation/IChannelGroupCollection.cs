namespace IXVIVEL.XidML.Instrumentation
{
    /// <summary>
    /// Channel groups looked up by name.
    /// </summary>
    public interface IChannelGroupCollection : INamedItemCollection<IChannelGroup>
    {
    }
}
