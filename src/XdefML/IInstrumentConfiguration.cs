namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Interface that exposes the instrument configuration members
    /// </summary>
    public interface IInstrumentConfiguration : IHasParameterDefinitions
    {
        /// <summary>
        /// Gets or sets the example instrument name.
        /// </summary>
        string ExampleInstrumentName { get; set; }

        /// <summary>
        /// Gets the collection of locations.
        /// </summary>
        ILocationCollection Locations { get; }

        /// <summary>
        /// Gets the instrument settings definition.
        /// </summary>
        ISettingsCollection<ISetting> Settings { get; }

        /// <summary>
        /// Gets the instrument specification collection.
        /// </summary>
        ISpecificationsCollection Specifications { get; }

        /// <summary>
        /// Gets the instrument channel collection.
        /// </summary>
        IChannelCollection Channels { get; }

        /// <summary>
        /// Gets the instrument process collection.
        /// </summary>
        IProcessCollection Processes { get; }
    }
}
