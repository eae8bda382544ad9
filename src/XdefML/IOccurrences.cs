namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Interface that exposes occurrence members.
    /// </summary>
    public interface IOccurrences
    {
        /// <summary>
        /// Gets or sets the number attribute
        /// </summary>
        int? Number { get; set; }
    }
}
