namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the elements of a xdefml power consumption
    /// </summary>
    public interface IPowerConsumption
    {
        /// <summary>
        /// Gets the collection of voltage rails
        /// </summary>
        ISimpleCollection<IVoltageRail> VoltageRails { get; }

        /// <summary>
        /// Gets the collection of excitation channels
        /// </summary>
        ISimpleCollection<IExcitationChannel> ExcitationChannels { get; }
    }
}
