using IXVIVEL.XidML.Instrumentation;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Instruments looked up by name.
    /// </summary>
    public interface IInstrumentCollection : INamedItemCollection<IInstrument>
    {
    }
}
