using IXVIVEL.XidML.Instrumentation;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Instrument locations looked up by name.
    /// </summary>
    public interface IInstrumentLocationCollection : INamedItemCollection<IInstrumentLocation>
    {
    }
}
