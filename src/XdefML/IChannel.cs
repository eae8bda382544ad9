namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the elements of a xdefml channel
    /// </summary>
    public interface IChannel : IChannelConstraint, IOccurrences, IHasParameterDefinitions
    {
        /// <summary>
        /// Gets or sets the channel naming strategy
        /// </summary>
        INamingStrategy VendorName { get; set; }

        /// <summary>
        /// Gets or sets the supported packages collection definition
        /// </summary>
        ISupportedPackages SupportedPackages { get; set; }

        /// <summary>
        /// Gets or sets the channel's generic package definition
        /// </summary>
        IGenericPackageDefinition GenericPackageDefinition { get; set; }

        /// <summary>
        /// Gets the channel's named collection of settings definition
        /// </summary>
        ISettingsCollection<ILinkSetting> Settings { get; }

        /// <summary>
        /// Gets the channel's named collection of specifications definition
        /// </summary>
        ISpecificationsCollection Specifications { get; }

        /// <summary>
        /// Gets the collection of channel descriptions
        /// </summary>
        IDescriptionCollection Descriptions { get; }

        /// <summary>
        /// Gets the channel's process collection definition
        /// </summary>
        IProcessCollection Processes { get; }
    }
}
