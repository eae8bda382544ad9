namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Interface that exposes naming strategy instant members.
    /// </summary>
    public interface INamingStrategyInstance : INamingStrategyBase
    {
        /// <summary>
        /// Gets the vendor naming instance
        /// </summary>
        int? Index { get; }
    }
}
