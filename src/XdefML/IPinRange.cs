namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the elements of a xdefml pin range
    /// </summary>
    public interface IPinRange : IPinoutItemBase, IHasDescriptions
    {
        /// <summary>
        /// Gets or sets the start pin number
        /// </summary>
        int StartPinNumber { get; set; }

        /// <summary>
        /// Gets or sets the pin count
        /// </summary>
        int PinCount { get; set; }
    }
}
