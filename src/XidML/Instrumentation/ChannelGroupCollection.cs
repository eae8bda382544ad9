/*
 * Holds IChannelGroup items by reusing the generic named-item collection base and exposing it
 * through IChannelGroupCollection, adding no behaviour of its own.
 */
#region Using Directives


#endregion

namespace IXVIVEL.XidML.Instrumentation
{
    #region Class Documentation

    /// <summary>
    /// A collection of <see cref="T:ChannelGroup">ChannelGroups</see>.
    /// </summary>

    #endregion
    class ChannelGroupCollection : NamedItemCollection<IChannelGroup>, IChannelGroupCollection
    {
        #region Constructor
        /// <summary>
        /// Runs only the base class's parameterless constructor.
        /// </summary>
        public ChannelGroupCollection()
        {
        }
        #endregion
    }
}
