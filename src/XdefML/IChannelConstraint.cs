namespace IXVIVEL.XdefML
{
    using IXVIVEL.Common.DataTypes;

    /// <summary>
    /// Defines the elements of a xdefml channel constraint
    /// </summary>
    public interface IChannelConstraint : IOccurrences
    {
        /// <summary>
        /// Gets or sets the channel's type
        /// </summary>
        string ChannelType { get; set; }

        /// <summary>
        /// Gets or sets the channel's direction
        /// </summary>
        ChannelDirection? Direction { get; set; }
    }
}
