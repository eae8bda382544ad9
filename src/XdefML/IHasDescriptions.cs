namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Interface that exposes members of types that have a collection of descriptions.
    /// </summary>
    public interface IHasDescriptions
    {
        /// <summary>
        /// Gets the collection of descriptions.
        /// </summary>
        IDescriptionCollection Descriptions { get; }
    }
}
