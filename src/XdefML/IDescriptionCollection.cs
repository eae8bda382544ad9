namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml description collection
    /// </summary>
    public interface IDescriptionCollection : ISimpleCollection<IDescription>
    {
        /// <summary>
        /// Gets the description for the given language id
        /// </summary>
        /// <param name="languageId">The language identifier</param>
        /// <returns>The description for the given language</returns>
        string this[string languageId] { get; }

        /// <summary>
        /// Gets the description text for the specified language
        /// </summary>
        /// <param name="languageId">The language identifier</param>
        /// <returns>The description</returns>
        string GetDescription(string languageId);
    }
}
