namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml reference constraint
    /// </summary>
    public interface IReference : ISimpleCollection<string>, IValueCoreConstraints, IConditionalSetting
    {
        /// <summary>
        /// Gets or sets the category of the constraint reference
        /// </summary>
        ReferenceCategory Category { get; set; }
    }
}
