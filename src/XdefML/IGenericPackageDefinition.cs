namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml generic package definition
    /// </summary>
    public interface IGenericPackageDefinition
    {
        /// <summary>
        /// Gets or sets an example packet name.
        /// </summary>
        string ExampleName { get; set; }

        /// <summary>
        /// Gets or sets the packet type.
        /// </summary>
        string Type { get; set; }

        /// <summary>
        /// Gets or sets the packet subtype.
        /// </summary>
        string Subtype { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not to place parameters contiguously.
        /// </summary>
        bool? PlaceParametersContiguously { get; set; }

        /// <summary>
        /// Gets the generic package properties.
        /// </summary>
        IGenericPackageProperties Properties { get; }

        /// <summary>
        /// Gets or sets the payload units
        /// </summary>
        PayloadUnits? PayloadUnits { get; set; }

        /// <summary>
        /// Gets the collection of descriptions of the generic package
        /// </summary>
        IDescriptionCollection Descriptions { get; }
    }
}
