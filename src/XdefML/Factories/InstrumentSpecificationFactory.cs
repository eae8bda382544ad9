/*
 * Creates instrument specification objects. Descriptions are not built here; the request is passed
 * to the configuration factory supplied at construction, and its result is returned unchanged.
 */
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XdefML.Factories
{
    internal class InstrumentSpecificationFactory : IInstrumentSpecificationFactory
    {
        private readonly IInstrumentConfigFactory configFactory;

        internal InstrumentSpecificationFactory(IInstrumentConfigFactory configFactory)
        {
            this.configFactory = configFactory;
        }

        public IInstrumentSpecifications CreateInstrumentSpecifications(string mechanicalClass, string functionalClass)
        {
            var specifications = new InstrumentSpecifications()
            {
                MechanicalClass = mechanicalClass,
            };

            // Only the one functional class passed in is added, so any further classes must be
            // added to FunctionalClasses after this method returns.
            specifications.FunctionalClasses.Add(functionalClass);

            return specifications;
        }

        public IDescription CreateDescription(string language, string description)
        {
            return configFactory.CreateDescription(language, description);
        }

    }
}
