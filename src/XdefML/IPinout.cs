namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the elements of a xdefml pinout
    /// </summary>
    public interface IPinout : IHasDescriptions
    {
        /// <summary>
        /// Gets the pins of the pinout
        /// </summary>
        ISimpleCollection<IPinoutItemBase> Pins { get; }
    }
}
