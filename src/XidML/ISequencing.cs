using IXVIVEL.XidML.Links;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining a sequencing object.
    /// </summary>
    public interface ISequencing
    {
        /// <summary>
        /// Gets/Sets the Offset, using an NameValuePair object, for each package on a Link.  Where a different package is transmitted at various
        /// times, this allows the mapping of a package for a Link to be transmitted at different times.
        /// </summary>
        ISequenceValue Offset { get; set; }
       
        /// <summary>
        /// Gets/Sets the value for the Occurrences attribute.  The attribute is used for packages on a link that have the same
        /// mapping, but the package is transmitted multiple times on the Link.
        /// </summary>
        int? Occurrences { get; set; }

        /// <summary>
        /// Determines if a value for the Occurrences attribute exists.
        /// </summary>
        bool HasValueOccurrences { get; }

        /// <summary>
        /// Removes the Occurrences value from the Sequencing object.
        /// </summary>
        void RemoveOccurrencesValue();

        /// <summary>
        /// Determines if the value of the OffsetInMicroSeconds exists
        /// </summary>
        bool HasValueOffsetInMicroSeconds { get; }

        /// <summary>
        /// Sets the microsecond offset of the sequence based on the value within an instance of a Microsecond Offset.
        /// </summary>
        void SetMicroSecondOffset(double value);

        /// <summary>
        /// Determines if the value of the Sequence Number exists
        /// </summary>
        bool HasValueSequeneNumber { get; }

        /// <summary>
        /// Sets the sequence number of the sequence based on the value that is within an instance of a Sequence Number Offset.
        /// </summary>
        void SetSequenceNumberOffset(int value);
    }
}
