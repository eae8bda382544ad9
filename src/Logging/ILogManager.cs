using System.Collections;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// The functionalities of the IXVIVEL logging framework.
    /// </summary>
    public interface ILogManager
    {
        IListenersManager ListenersManager { get; set; }

        ILoggerFactory LoggerFactory { get; set; }

        ILogger GetLogger();

        ILogger GetLoggerByName(string name);

        IList GetAvailableListeners();

        IListener GetListener(string name);

        /// <summary>
        /// The arguments are a params array, so a call may pass none.
        /// </summary>
        IListener GetListenerWithArguments(string name, params object[] args);
    }
}
