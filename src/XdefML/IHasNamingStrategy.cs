namespace IXVIVEL.XdefML
{
    /// <summary>
    /// An interface exposing members of an object that has a naming stategy.
    /// </summary>
    public interface IHasNamingStrategy
    {
        /// <summary>
        /// Gets or sets the naming strategy.
        /// </summary>
        INamingStrategy NamingStrategy { get; set; }
    }
}
