namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for the IENA Ethernet Package Content Location.
    /// </summary>
    public interface IIENAEthernetPackageContentLocation : IPackageContentLocation
    {
        /// <summary>
        /// Sets both the bits and words in the coordinates, calculating the words value based on the bits provided, and
        /// potentially adding bits to fit the hardware Word size attribute.
        /// </summary>
        /// <param name="bits"></param>
        void SetOffsetInBits(int bits);

        /// <summary>
        /// Sets both the bits and words in the coordinates, calculating the bits value based on the words provided,
        /// and potentially adding words if bits to fit the PCTC8 Word size attribute.
        /// </summary>
        /// <param name="words"></param>
        void SetOffsetInWords(int words);
    }
}
