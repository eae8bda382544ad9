namespace IXVIVEL.XdefML.Factories
{
    /// <summary>
    /// Defines the members of an instrument specification factory.
    /// </summary>
    public interface IInstrumentSpecificationFactory
    {
        /// <summary>
        /// Creates the instrument specifications.
        /// </summary>
        /// <param name="mechanicalClass">The mechanical class.</param>
        /// <param name="functionalClass">The functional class.</param>
        /// <returns>An instance of an <see cref="IInstrumentSpecifications"/> </returns>
        IInstrumentSpecifications CreateInstrumentSpecifications(string mechanicalClass, string functionalClass);

        /// <summary>
        /// Creates the description.
        /// </summary>
        /// <param name="language">The language.</param>
        /// <param name="description">The description.</param>
        /// <returns>An instance of an <see cref="IDescription"/>.</returns>
        IDescription CreateDescription(string language, string description);
    }
}
