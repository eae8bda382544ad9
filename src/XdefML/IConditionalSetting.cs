namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the elements of a conditional setting
    /// </summary>
    public interface IConditionalSetting
    {
        /// <summary>
        /// Gets or sets the name of the conditional setting
        /// </summary>
        string ConditionalSettingName { get; set; }

        /// <summary>
        /// Gets or sets the value of the conditional setting
        /// </summary>
        string ConditionalSettingValue { get; set; }
    }
}
