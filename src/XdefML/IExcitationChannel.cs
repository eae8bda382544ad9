namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml excitation channel
    /// </summary>
    public interface IExcitationChannel
    {
        /// <summary>
        /// Gets or sets the excitation channel type
        /// </summary>
        string ExcitationChannelType { get; set; }

        /// <summary>
        /// Gets or sets the number of each excitation type
        /// </summary>
        int ExcitationChannelCount { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether excitation is available or not
        /// </summary>
        bool PositiveSevenVolts { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether excitation is available or not
        /// </summary>
        bool NegativeSevenVolts { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether excitation is available or not
        /// </summary>
        bool PositiveTwelveVolts { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether excitation is available or not
        /// </summary>
        bool NegativeTwelveVolts { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether excitation is available or not
        /// </summary>
        bool FifteenVolts { get; set; }

        /// <summary>
        /// Gets or sets the excitation efficiency
        /// </summary>
        float ExcitationEfficiency { get; set; }

        /// <summary>
        /// Gets or sets the maximum excitation current
        /// </summary>
        float ExcitationMaximumCurrent { get; set; }
    }
}
