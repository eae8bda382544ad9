namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml value propagation object
    /// </summary>
    public interface IPropagate
    {
        /// <summary>
        /// Gets or sets the propagated value name
        /// </summary>
        string PropagateName { get; set; }

        /// <summary>
        /// Gets or sets the value indicating whether the value is propagated
        /// </summary>
        bool? Propagated { get; set; }
    }
}
