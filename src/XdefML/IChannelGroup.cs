namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the elements of a xdefml channel group
    /// </summary>
    public interface IChannelGroup : IHasParameterDefinitions
    {
        /// <summary>
        /// Gets or sets the name of the channel group
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets the channel group's named collection of settings definition
        /// </summary>
        ISettingsCollection<ILinkSetting> Settings { get; }

        /// <summary>
        /// Gets the channel group's named collection of specifications definition
        /// </summary>
        ISpecificationsCollection Specifications { get; }

        /// <summary>
        /// Gets the collection of channel group descrptions
        /// </summary>
        IDescriptionCollection Descriptions { get; }

        /// <summary>
        /// Gets the channel group's channel collection
        /// </summary>
        IChannelCollection Channels { get; }

        /// <summary>
        /// Gets the channel group's process collection definition
        /// </summary>
        IProcessCollection Processes { get; }
    }
}
