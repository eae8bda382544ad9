namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining a data content location for a parameter within a STANAG 3910 package.
    /// </summary>
    public interface ISTANAG3910PackageContentParameterLocation : IPackageContentLocation
    {
        /// <summary>
        /// Sets both the bits and the words that are defined by the related coordinates that make up this 
        /// data content location, i.e. this explicitly sets the offset from both words and bits.
        /// The bits will be calculated from the words based 
        /// </summary>
        /// <param name="bits"></param>
        void SetOffsetInBits(int bits);

        /// <summary>
        /// Sets both the bits and the words that are defined by the related coordinates that make up this 
        /// data content location, i.e. this explicitly sets the offset from both words and bits.
        /// The bits will be calculated from the words based 
        /// </summary>
        /// <param name="words"></param>
        void SetOffsetInWords(int words);
    }
}
