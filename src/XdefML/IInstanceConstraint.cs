namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml instance constraint
    /// </summary>
    public interface IInstanceConstraint
    {
        /// <summary>
        /// Gets or sets the size of the instance group
        /// </summary>
        int? GroupSize { get; set; }
    }
}
