using System.Collections.Generic;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// Controls the named logs of a listener.
    /// </summary>
    public interface IListenerControl
    {
        void StartListenerLog(string logName);

        void StopListenerLogs();

        /// <summary>
        /// Operations on one named log return a LogControlReturn; the operations on all logs return
        /// nothing.
        /// </summary>
        LogControlReturn StopListenerLog(string logName);

        void ClearListenerLogs();

        LogControlReturn ClearListenerLog(string logName);

        LogControlReturn DeleteListenerLog(string logName);

        IDictionary<string, LogControlReturn> ListenerLogsStatus();

        IDictionary<string, IList<IMessageDescriptor>> ListenerLogSnapShotAll();

        /// <summary>
        /// Gives a count per log name for the given error level.
        /// </summary>
        IDictionary<string, int> ListenerLogSnapShotAllByErrorLevelCount(Level errorLevel);
    }
}
