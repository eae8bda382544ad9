/*
 * Builds the three XdefML component factories once and exposes them, with the specification
 * factory using the same configuration factory instance this object exposes.
 */
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XdefML.Factories
{
    internal class XdefMLComponentFactory : IXdefMLComponentFactory
    {
        internal XdefMLComponentFactory()
        {
            InstrumentConfigFactory = new InstrumentConfigFactory();
            InstrumentIdentificationFactory = new InstrumentIdentificationFactory();
            // Must come after the InstrumentConfigFactory assignment, because the property is read
            // here and would still be null before that assignment.
            InstrumentSpecificationFactory = new InstrumentSpecificationFactory(InstrumentConfigFactory);

        }

        public IInstrumentConfigFactory InstrumentConfigFactory { get; private set; }
        public IInstrumentIdentificationFactory InstrumentIdentificationFactory { get; private set; }
        public IInstrumentSpecificationFactory InstrumentSpecificationFactory { get; private set; }
    }
}
