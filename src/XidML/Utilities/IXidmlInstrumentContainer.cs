/*
 * Pairs a built instrument with the parameters of the file it was built in.
 */
using System.Collections.Generic;
using IXVIVEL.XidML.Instrumentation;
using IXVIVEL.XidML.Parameters;

namespace IXVIVEL.XidML.Utilities
{
    public interface IXidmlInstrumentContainer
    {
        IInstrument Instrument { get; }
        IEnumerable<IParameter> Parameters { get; }
    }
}
