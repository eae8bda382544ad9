namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml selection item
    /// </summary>
    public interface ISelection
    {
        /// <summary>
        /// Gets or sets the selection's value
        /// </summary>
        string Value { get; set; }
    }
}
