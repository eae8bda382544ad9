using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining the Properties associated with the PCMFormat.
    /// </summary>
    public interface IModulation
    {
        /// <summary>
        /// Gets/Sets the PCMCode type for the package.
        /// </summary>
        PCMCodeValues PCMCode { get; set; }

        /// <summary>
        /// Gets/Sets the PCMCode type as a string.
        /// </summary>
        string PCMCodeAsString { get; set; }
        
        /// <summary>
        /// Gets/Sets the PCMPolarityIsInverted value for the package.
        /// </summary>
        bool PCMPolarityIsInverted { get; set; }

        /// <summary>
        /// Gets/Sets the DataClockPhase value for the package.
        /// </summary>
        int  DataClockPhase { get; set; }

        /// <summary>
        /// Gets/Sets the RandomizedSequenceLength value for the package.
        /// </summary>
        int  RandomizedSequenceLength { get; set; }
    }

}
