namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the IENAEthernet PackageProperty Content Identifier.
    /// </summary>
    public interface IIENAEthernetContentIdentifier
    {
        /// <summary>
        /// Number of bits in a content identifier
        /// </summary>
        int NumberOfBitsInContentIdentifier { get; }

        /// <summary>
        /// Default number of data bits per word
        /// </summary>
        int DefaultNumberOfDataBits { get; }
    }
}
