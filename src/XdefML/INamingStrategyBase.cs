namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Interface that exposes naming strategy base members.
    /// </summary>
    public interface INamingStrategyBase
    {
        /// <summary>
        /// Gets or sets the base name of this naming strategy.
        /// </summary>
        string BaseName { get; set; }

        /// <summary>
        /// Gets or sets the start delimiter
        /// </summary>
        string StartDelimiter { get; set; }

        /// <summary>
        /// Gets or sets the end delimiter
        /// </summary>
        string EndDelimiter { get; set; }
    }
}
