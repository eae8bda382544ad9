namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml variable string
    /// </summary>
    public interface IVariableString : IValueCoreConstraints, IConditionalSetting
    {
        /// <summary>
        /// Gets or sets the encoding of this variable string constraint
        /// </summary>
        CharacterEncoding? Encoding { get; set; }

        /// <summary>
        /// Gets or sets the maximum size of this variable string constraint
        /// </summary>
        int? MaximumSizeInBytes { get; set; }

        /// <summary>
        /// Gets or sets the minimum size of this variable string constraint
        /// </summary>
        int? MinimumSizeInBytes { get; set; }

        /// <summary>
        /// Gets or sets the regular expression to use to evaluate this variable string constraint
        /// </summary>
        string RegularExpression { get; set; }
    }
}
