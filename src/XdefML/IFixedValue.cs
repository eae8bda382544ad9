namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml fixed value constraint
    /// </summary>
    public interface IFixedValue : IValueCoreConstraints, IConditionalSetting
    {
        /// <summary>
        /// Gets or sets the fixed value
        /// </summary>
        string Value { get; set; }
    }
}
