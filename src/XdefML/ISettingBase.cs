namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml setting.
    /// </summary>
    public interface ISettingBase : IElementConstraint
    {
        /// <summary>
        /// Gets or sets the propagated setting name name.
        /// </summary>
        string PropagateName { get; set; }

        /// <summary>
        /// Gets or sets the propagate flag.
        /// </summary>
        bool? Propagated { get; set; }

        /// <summary>
        /// Gets or sets the setting name.
        /// </summary>
        string Name { get; set; }
    }
}
