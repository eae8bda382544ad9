namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the elements of a xdefml pinout item
    /// </summary>
    public interface IPinoutItemBase : IHasDescriptions
    {
        /// <summary>
        /// Gets or sets the pin item label
        /// </summary>
        string Label { get; set; }

        /// <summary>
        /// Gets or sets the channel name
        /// </summary>
        string ChannelName { get; set; }

        /// <summary>
        /// Gets or sets the channel index
        /// </summary>
        int? ChannelIndex { get; set; }
    }
}
