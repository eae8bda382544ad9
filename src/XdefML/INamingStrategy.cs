namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Interface that exposes naming strategy members.
    /// </summary>
    public interface INamingStrategy : INamingStrategyBase
    {
        /// <summary>
        /// Gets or sets the start index of this naming strategy
        /// </summary>
        int? StartIndex { get; set; }

        /// <summary>
        /// Gets or sets the increment
        /// </summary>
        int? Increment { get; set; }
    }
}
