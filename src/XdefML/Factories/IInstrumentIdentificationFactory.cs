namespace IXVIVEL.XdefML.Factories
{
    /// <summary>
    /// Defines the members of an instrument identification factory.
    /// </summary>
    public interface IInstrumentIdentificationFactory
    {
        /// <summary>
        /// Creates an instrument identification.
        /// </summary>
        /// <param name="manufacturerName">The manufacturer name.</param>
        /// <param name="partReference">The part reference.</param>
        /// <returns>The instrument identification.</returns>
        IInstrumentIdentification CreateInstrumentIdentification(string manufacturerName, string partReference);
    }
}
