namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Interface that exposes the base parameter members.
    /// </summary>
    public interface IParameterBase : IOccurrences
    {
        /// <summary>
        /// Gets or sets the example name.
        /// </summary>
        string ExampleName { get; set; }

        /// <summary>
        /// Gets or sets the debug mode.
        /// </summary>
        bool? Debug { get; set; }

        /// <summary>
        /// Gets or sets the publishable mode.
        /// </summary>
        bool? Publishable { get; set; }

        /// <summary>
        /// Gets or sets the vendor name
        /// </summary>
        INamingStrategy VendorName { get; set; }

        /// <summary>
        /// Gets or sets the data format
        /// </summary>
        IElementConstraint DataFormat { get; set; }

        /// <summary>
        /// Gets or sets the size in bits
        /// </summary>
        IElementConstraint SizeInBits { get; set; }

        /// <summary>
        /// Gets or sets the range maximum
        /// </summary>
        IElementConstraint RangeMaximum { get; set; }

        /// <summary>
        /// Gets or sets the range minimum
        /// </summary>
        IElementConstraint RangeMinimum { get; set; }

        /// <summary>
        /// Gets or sets the base unit
        /// </summary>
        IElementConstraint BaseUnit { get; set; }

        /// <summary>
        /// Gets or sets the parameter unit
        /// </summary>
        IElementConstraint Unit { get; set; }

        /// <summary>
        /// Gets or sets the parameter scale
        /// </summary>
        IElementConstraint Scale { get; set; }

        /// <summary>
        /// Gets or sets the parameter offset
        /// </summary>
        IElementConstraint Offset { get; set; }

        /// <summary>
        /// Gets the descriptions of the parameter as tuple of language / text.
        /// </summary>
        IDescriptionCollection Descriptions { get; }

        /// <summary>
        /// Gets the sub parameter definitions.
        /// </summary>
        ISubParameterCollection SubParameters { get; }
    }
}
