namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining a data content location for a parameter within a MILSTD1553 package.
    /// </summary>
    public interface IMILSTD1553PackageContentParameterLocation : IPackageContentLocation
    {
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
    }
}
