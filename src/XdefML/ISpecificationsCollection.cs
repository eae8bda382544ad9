namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Interface that exposes members of a specification collection.
    /// </summary>
    public interface ISpecificationsCollection : ISimpleCollection<ISpecification>, IConfigurationCollection
    {
        /// <summary>
        /// Gets the specifcation value for the given specification name.
        /// </summary>
        /// <param name="specifcationName">The specification name.</param>
        /// <returns>The setting value.</returns>
        string GetValue(string specifcationName);
    }
}
