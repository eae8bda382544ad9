/*
 * Named slot on an instrument that may hold a child instrument.
 */
namespace IXVIVEL.XidML.Instrumentation
{
    public interface IInstrumentLocation
    {
        string Name { get; set; }
        IInstrument Instrument { get; set; }
    }
}
