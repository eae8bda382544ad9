/*
 * Creates an instrument identification that holds the given manufacturer name and part reference,
 * without checking or changing either value.
 */
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XdefML.Factories
{
    internal class InstrumentIdentificationFactory : IInstrumentIdentificationFactory
    {
        public IInstrumentIdentification CreateInstrumentIdentification(string manufacturerName, string partReference)
        {
            return new InstrumentIdentification(){ManufacturerName = manufacturerName, PartReference = partReference};
        }
    }
}
