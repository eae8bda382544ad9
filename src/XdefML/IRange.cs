namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml range constraint
    /// </summary>
    public interface IRange : IValueCoreConstraints, IConditionalSetting, ISnmpValueConstraint
    {
        /// <summary>
        /// Gets or sets the maximum value of the range
        /// </summary>
        string Maximum { get; set; }

        /// <summary>
        /// Gets or sets the minimum value of the range
        /// </summary>
        string Minimum { get;  set; }

        /// <summary>
        /// Gets or sets the step size of the range
        /// </summary>
        float? StepSize { get; set; }
    }
}
