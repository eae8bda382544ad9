namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining a data content location for a parameter within an IRIG 106 Chapter 4 package.
    /// </summary>
    public interface IIRIG106Chp4PackageContentParameterLocation : IPackageContentLocation
    {
        /// <summary>
        /// Gets/Sets the minor frame number of the location.
        /// </summary>
        int MinorFrameNumber { get; set; }

        /// <summary>
        /// Sets the offset of the location in bits.
        /// </summary>
        /// <param name="bits"></param>
        void SetOffsetInBits(int bits);

        /// <summary>
        /// Sets the offset of the location in words.
        /// </summary>
        /// <param name="words"></param>
        void SetOffsetInWords(int words);

        /// <summary>
        /// Creates a coordinate holding an offset in bits.
        /// </summary>
        /// <param name="offsetBits"></param>
        IOffsetBitsPackageCoordinate CreateOffsetBitCoordinate(int offsetBits);

        /// <summary>
        /// Creates a coordinate holding an offset in words.
        /// </summary>
        /// <param name="offsetWords"></param>
        IOffsetWordsPackageCoordinate CreateOffsetWordCoordinate(int offsetWords);
    }
}
