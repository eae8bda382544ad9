namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml mode aware
    /// </summary>
    public interface IModeAware : IOccurrences
    {
        /// <summary>
        /// Gets or sets the mode
        /// </summary>
        IMode Mode { get; set; }
    }
}
