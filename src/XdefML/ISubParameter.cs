namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Interface that exposes sub parameter members.
    /// </summary>
    public interface ISubParameter : IParameterBase, IOccurrences
    {
        /// <summary>
        /// Gets or sets the location offset.
        /// </summary>
        int LocationOffset { get; set; }

        /// <summary>
        /// Gets the list of enumerations.
        /// </summary>
        IEnumerationCollection Enumerations { get; }
    }
}
