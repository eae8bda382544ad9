namespace IXVIVEL.XidML
{
    /// <summary>
    /// Encapsulates data specified by the acrXidMLFrameFormatIdentifier element.
    /// </summary>
    public interface IFrameFormatIdentifier
    {
        /// <summary>
        /// Gets or sets the value from which the minor frame class identifier is inferred.  This value is either a
        /// binary hash value extracted from the minor frame, or the minor frame number.
        /// </summary>
        System.Int32 Value
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the offset in the minor frame of the first word of the minor frame class identifier.
        /// </summary>
        string StartValueAsString
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the minor frame number.
        /// </summary>
        System.Int32 MinorFrameNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the minor frame number.
        /// </summary>
        string MinorFrameNumberAsString
        {
            get;
            set;
        }

        /// <summary>
        /// The offset as a coordinate object; the bit and word setters below set the same offset in
        /// a specific unit.
        /// </summary>
        IPackageCoordinate Offset
        {
            get;
            set;
        }

        /// <summary>
        /// True only when the offset has been given in bits.
        /// </summary>
        System.Boolean HasValueOffsetBits
        {
            get;
        }

        void SetOffsetInBits(System.Int32 value);

        /// <summary>
        /// True only when the offset has been given in words.
        /// </summary>
        System.Boolean HasValueOffsetWords
        {
            get;
        }

        void SetOffsetInWords(System.Int32 value);

        /// <summary>
        /// How many times the identifier occurs.
        /// </summary>
        System.Int32 Occurrences
        {
            get;
            set;
        }
    }
}
