using System.Collections.Generic;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// Controls the named logs of a message logger.
    /// </summary>
    public interface IControlledMessageLogger
    {
        void StartControlledLog(string logName);

        void StopControlledLogs();

        LogControlReturn StopControlledLog(string logName);

        void ClearControlledLogs();

        LogControlReturn ClearControlledLog(string logName);

        /// <summary>
        /// Operations on one named log return a LogControlReturn; the operations on all logs return
        /// nothing.
        /// </summary>
        LogControlReturn DeleteControlledLog(string logName);

        IDictionary<string, LogControlReturn> ControlledLogsStatus();

        IDictionary<string, IList<IMessageDescriptor>> ControlledLogsSnapShot();

        /// <summary>
        /// Gives a count per log name for the given error level.
        /// </summary>
        IDictionary<string, int> ControlledLogsSnapShotByErrorLevelCount(Level errorLevel);
    }
}
