using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for describing the Major Frame Properties of an IRIG 106 Chapter 4 Package.
    /// </summary>
    public interface IMajorFrameProperties
    {
        #region Properties
        /// <summary>
        /// Gets/Sets the BitsPerMinorFrame property for the Package
        /// </summary>
        int BitsPerMinorFrame { get; set; }

        /// <summary>
        /// Gets/Sets the MinorFramesPerMajorFrame property for the Package
        /// </summary>
        int MinorFramesPerMajorFrame { get; set; }

        /// <summary>
        /// Gets/Sets the DefaultDataBitsPerWord property for the Package
        /// </summary>
        int DefaultDataBitsPerWord { get; set; }

        /// <summary>
        /// Gets/Sets the DefaultMostSignificantBit property for the Package
        /// </summary>
        MostSignificantBit DefaultMostSignificantBit { get; set; }

        /// <summary>
        /// Gets/Sets the DefaultMostSignificantBitAsString property for the Package
        /// </summary>
        string DefaultMostSignificantBitAsString { get; set; }
        
        /// <summary>
        /// Gets/Sets the FillPattern property for the Package
        /// </summary>
        string FillPattern { get; set; }

        /// <summary>
        /// Gets/Sets the DefaultParity property for the Package
        /// </summary>
        ParityValues DefaultParity { get; set; }

        /// <summary>
        /// Gets the DefaultParity property for the Package (as a string)
        /// </summary>
        string DefaultParityAsString { get; }

        /// <summary>
        /// Determines if a value for the Package's DefaultParity attribute exists.
        /// </summary>
        bool HasValueDefaultParity { get; }
        #endregion

        #region Methods
        /// <summary>
        /// Removes the DefaultParity attribute from the Package.
        /// </summary>
        void RemoveDefaultParity();
        #endregion
        
    }

}
