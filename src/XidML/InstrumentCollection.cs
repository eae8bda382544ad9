/*
 * Named collection of instruments, with all behaviour inherited from the generic named-item base.
 */
using IXVIVEL.XidML.Instrumentation;

namespace IXVIVEL.XidML
{
    internal class InstrumentCollection : NamedItemCollection<IInstrument>, IInstrumentCollection
    {
    

        public InstrumentCollection()
        {
        }
    }
}
