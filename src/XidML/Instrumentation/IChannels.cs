/*
 * Channel container: a channel is added with a name and a direction, then found, checked or
 * removed by name alone.
 */
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML.Instrumentation
{
    public interface IChannels
    {
        IChannelCollection Channels { get; }

        #region Channels

        IChannel AddChannel(string channelName, ChannelDirection direction);

        void RemoveChannel(string channelName);

        IChannel GetChannel(string channelName);

        bool ChannelExists(string channelName);

        #endregion
    }
}
