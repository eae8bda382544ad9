/*
 * Holds an instrument and a parameter sequence; the parameters are fixed at construction, while
 * the builder sets the instrument afterwards.
 */
using System.Collections.Generic;
using IXVIVEL.XidML.Instrumentation;
using IXVIVEL.XidML.Parameters;

namespace IXVIVEL.XidML.Utilities
{
    internal class XidmlInstrumentContainer : IXidmlInstrumentContainer
    {
        internal XidmlInstrumentContainer(IEnumerable<IParameter> parameters)
        {
            Parameters = parameters;
        }
        public IInstrument Instrument { get; set; }
        public IEnumerable<IParameter> Parameters { get; private set; }
    }
}
