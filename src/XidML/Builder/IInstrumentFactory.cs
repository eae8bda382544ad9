/*
 * Factory with one parameterless method that returns an instrument.
 */
using IXVIVEL.XidML.Instrumentation;

namespace IXVIVEL.XidML.Builder
{
    public interface IInstrumentFactory
    {
        IInstrument Create();
    }
}
