namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the elements of a xdefml pin
    /// </summary>
    public interface IPin : IPinoutItemBase, IHasDescriptions
    {
        /// <summary>
        /// Gets or sets the pin number
        /// </summary>
        int Number { get; set; }
    }
}
