namespace IXVIVEL.XdefML
{
    /// <summary>
    /// The specification interface
    /// </summary>
    public interface ISpecification
    {
        /// <summary>
        /// Gets or sets the specification name
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the value
        /// </summary>
        string Value { get; set; }

        /// <summary>
        /// Gets the descriptions
        /// </summary>
        IDescriptionCollection Descriptions { get; }
    }
}
