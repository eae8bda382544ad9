namespace IXVIVEL.XdefML
{

    /// <summary>
    /// Defines the members of a xdefml element constraint.
    /// </summary>
    public interface IElementConstraint
    {
        /// <summary>
        /// Gets the value constraints
        /// </summary>
        IValueCoreConstraintsCollection Value { get; }

        /// <summary>
        /// Gets the descriptions
        /// </summary>
        IDescriptionCollection Descriptions { get; }
    }
}
