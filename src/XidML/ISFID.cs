using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining a strategy for mapping system format ID within an IRIG 106 Chapter 4 package.
    /// </summary>
    public interface ISFID
    {
        /// <summary>
        /// Gets the offset (packagecoordinate) of the SFID mapping.
        /// </summary>
        IPackageCoordinate Offset { get; }

        /// <summary>
        /// Gets/Sets the StartValue of the SFID mapping.
        /// </summary>
        int StartValue { get; set; }

        /// <summary>
        /// Gets/Sets the Increment value of the SFID mapping.
        /// </summary>
        int Increment { get; set; }
        
        /// <summary>
        /// Gets/Sets the MostSignificantBit value of the SFID mapping.
        /// </summary>
        MostSignificantBit MostSignificantBit { get; set; }

        /// <summary>
        /// Gets/Sets the Justification value of the SFID mapping.
        /// </summary>
        JustificationValues Justification { get; set; }

        /// <summary>
        /// Gets/Sets the SizeInBits value of the SFID mapping.
        /// </summary>
        int SizeInBits { get; set; }

        #region Methods
        /// <summary>
        /// Sets the minor frame offset, in bits, of the suncronization strategy.
        /// </summary>
        /// <param name="offset"></param>
        void SetMinorFrameOffsetInBits(int offset);

        /// <summary>
        /// Sets the minor frame offset, in words, of the suncronization strategy.
        /// </summary>
        /// <param name="offset"></param>
        void SetMinorFrameOffsetInWords(int offset);

        #endregion

    }
}
