namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Represents the channel collection.  A channel collection is a collection of channels, as well as, any channel groups a channel collection may contain.
    /// </summary>
    public interface IChannelCollection : ISimpleCollection<IChannel>, IConfigurationCollection
    {
        /// <summary>
        /// Gets the channel group collection.
        /// </summary>
        ISimpleCollection<IChannelGroup> ChannelGroups { get; }
    }
}
