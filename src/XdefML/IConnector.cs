namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the elements of a xdefml connector
    /// </summary>
    public interface IConnector : IHasDescriptions
    {
        /// <summary>
        /// Gets or sets the label of the connector
        /// </summary>
        string Label { get; set; }

        /// <summary>
        /// Gets or sets the type of the connector
        /// </summary>
        string Type { get; set; }

        /// <summary>
        /// Gets the definition of the connector's pinout
        /// </summary>
        IPinout Pinout { get; }
    }
}
