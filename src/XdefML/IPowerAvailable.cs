namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the elements of a xdefml power available
    /// </summary>
    public interface IPowerAvailable
    {
        /// <summary>
        /// Gets the collection of voltage rails
        /// </summary>
        ISimpleCollection<ISupplyVoltageRail> VoltageRails { get; }
    }
}
