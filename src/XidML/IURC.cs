using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining a strategy for mapping universal repetition count strategy within an IRIG 106 Chapter 4 package.
    /// </summary>
    public interface IURC
    {
        /// <summary>
        /// Gets/Sets the Pattern of the universal repetition count strategy.
        /// </summary>
        string Pattern { get; set; }

        /// <summary>
        /// Gets/Sets the NumberOfBits of the universal repetition count strategy.
        /// </summary>
        int NumberOfBits { get; set; }

        /// <summary>
        /// Gets the Offset of the universal repetition count strategy.
        /// </summary>
        IPackageCoordinate Offset { get; }

        /// <summary>
        /// Sets the minor frame offset, in bits, of the suncronization strategy.
        /// </summary>
        /// <param name="offset"></param>
        void SetOffsetInBits(int offset);

        /// <summary>
        /// Sets the minor frame offset, in words, of the suncronization strategy.
        /// </summary>
        /// <param name="offset"></param>
        void SetOffsetInWords(int offset);

        /// <summary>
        /// Gets/Sets the MinorFrameNumber of the universal repetition count strategy.
        /// </summary>
        int MinorFrameNumber { get; set; }
    }
}
