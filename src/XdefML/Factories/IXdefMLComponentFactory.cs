namespace IXVIVEL.XdefML.Factories
{
    /// <summary>
    /// Provides access to the factories for creating XdefML components.
    /// </summary>
    public interface IXdefMLComponentFactory
    {
        /// <summary>
        /// Gets the instrument configuration factory.
        /// </summary>
        IInstrumentConfigFactory InstrumentConfigFactory { get; }

        /// <summary>
        /// Gets the instrument identification factory.
        /// </summary>
        IInstrumentIdentificationFactory InstrumentIdentificationFactory { get; }

        /// <summary>
        /// Gets the instrument specification factory.
        /// </summary>
        IInstrumentSpecificationFactory InstrumentSpecificationFactory { get; }
    }
}
