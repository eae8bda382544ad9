namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the elements of the XdefML description
    /// </summary>
    public interface IDescription
    {
        /// <summary>
        /// Gets or sets the description's language identifier
        /// </summary>
        string LanguageId { get; set; }

        /// <summary>
        /// Gets or sets the description's content
        /// </summary>
        string Content { get; set; }
    }
}
