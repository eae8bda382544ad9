using System.Collections;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// Discovers the listener plug-ins and creates listeners.
    /// </summary>
    public interface IListenersManager
    {
        IListener CreateListener(string typeName);

        IListener CreateListenerWithArguments(string typeName, params object[] args);

        IList GetAvailableListeners();

        void DiscoverListeners(string path);
    }
}
