namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Interface that exposes location members.
    /// </summary>
    public interface ILocation : IOccurrences
    {
        /// <summary>
        /// Gets or sets the vendor name.
        /// </summary>
        INamingStrategy Name { get; set; }

        /// <summary>
        /// Gets a list of mechanical classes supported.
        /// </summary>
        ISimpleCollection<string> MechanicalClassesSupported { get; }

        /// <summary>
        /// Gets the descriptions of the location.
        /// </summary>
        IDescriptionCollection Descriptions { get;  }

        /// <summary>
        /// Gets or sets a flag whether the location represents an instrument slot, or a board-level container.
        /// </summary>
        bool? InstrumentRequired { get; set; }
    }
}
