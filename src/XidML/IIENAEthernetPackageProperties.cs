namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for the IENA Ethernet Package Properties.
    /// </summary>
    public interface IIENAEthernetPackageProperties : IPackageProperties
    {
        /// <summary>
        /// Gets/Sets the AcceptanceFilterValue of the Package
        /// </summary>
        string Key { get; set; }

        /// <summary>
        /// Gets/Sets the Status of the package.
        /// </summary>
        string Status { get; set; }

        /// <summary>
        /// Gets/Sets the NumberOfWords for the package.
        /// </summary>
        int NumberOfWords { get; set; }

        /// <summary>
        /// Gets/Sets the End Word for the package.
        /// </summary>
        string EndWord { get; set; }

        /// <summary>
        /// Gets/Sets the Time To Live for the package.
        /// </summary>
        int TimeToLive { get; set; }

        /// <summary>
        /// Determines if the package has a Time To Live.
        /// </summary>
        bool HasTimeToLive { get; }

        /// <summary>
        /// Gets the Content Identifier Description of the package.
        /// </summary>
        IIENAEthernetContentIdentifier ContentIdentifier { get; }

        /// <summary>
        /// Determines if the package has a Content Identifier.
        /// </summary>
        bool HasContentIdentifier { get; }
    }
}
