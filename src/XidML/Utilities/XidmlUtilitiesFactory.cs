/*
 * Singleton that exposes the shared XidmlInstantiator.Instance through its public interface, so
 * outside code reaches the internal class without constructing it.
 */
namespace IXVIVEL.XidML.Utilities
{
    public class XidmlUtilitiesFactory
    {
        private readonly IXidmlInstantiator _xidmlInstantiator; 

        private XidmlUtilitiesFactory()
        {
            _xidmlInstantiator = XidmlInstantiator.Instance;
        }

        public IXidmlInstantiator XidmlInstantiatorUtility
        {
            get { return _xidmlInstantiator; }
        }

        public static XidmlUtilitiesFactory Instance = new XidmlUtilitiesFactory();

    }
}
