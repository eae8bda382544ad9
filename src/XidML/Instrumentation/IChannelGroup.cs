/*
 * Named channel group that can nest further channel groups, which are added by name or as an
 * object and then removed or checked. The group also carries settings, specifications and
 * parameters.
 */
using IXVIVEL.XidML.Parameters;

namespace IXVIVEL.XidML.Instrumentation
{
    public interface IChannelGroup : ISettings, ISpecifications, IParameters, IChannels
    {
        string Name { get; set; }

        IChannelGroupCollection ChannelGroups { get; }

        #region ChannelGroup
        IChannelGroup AddChannelGroup(string groupName);

        IChannelGroup AddChannelGroup(IChannelGroup channelGroup);

        void RemoveChannelGroup(IChannelGroup channelGroup);

        void RemoveChannelGroup(string groupName);

        bool ChannelGroupExists(string groupName);

        #endregion
    }
}
