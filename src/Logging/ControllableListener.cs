using System.Collections.Generic;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// A listener plug-in that keeps named logs in memory. Each started log collects the messages
    /// logged until it is stopped.
    /// </summary>
    public sealed class ControllableListener : IListener, IListenerControl
    {
        private readonly object m_Locker = new object();
        private readonly Dictionary<string, List<IMessageDescriptor>> m_aLogs = new Dictionary<string, List<IMessageDescriptor>>();
        private readonly HashSet<string> m_aStartedLogs = new HashSet<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllableListener"/> class.
        /// </summary>
        /// <param name="applicationName">The name of the application.</param>
        public ControllableListener(string applicationName)
        {
        }

        /// <summary>
        /// Gets the name of the listener.
        /// </summary>
        public string Name
        {
            get { return GetType().FullName; }
        }

        /// <summary>
        /// Adds the message to every started log.
        /// </summary>
        /// <param name="message">The message to log.</param>
        public void DoLog(IMessageDescriptor message)
        {
            lock (m_Locker)
            {
                foreach (string logName in m_aStartedLogs)
                    m_aLogs[logName].Add(message);
            }
        }

        /// <summary>
        /// The logs are held in memory only, so there is nothing to release.
        /// </summary>
        public void Close()
        {
        }

        /// <summary>
        /// Starts the named log, creating it when it does not exist.
        /// </summary>
        /// <param name="logName">The log name.</param>
        public void StartListenerLog(string logName)
        {
            lock (m_Locker)
            {
                if (!m_aLogs.ContainsKey(logName))
                    m_aLogs.Add(logName, new List<IMessageDescriptor>());
                m_aStartedLogs.Add(logName);
            }
        }

        /// <summary>
        /// Stops every log; their messages are kept.
        /// </summary>
        public void StopListenerLogs()
        {
            lock (m_Locker)
            {
                m_aStartedLogs.Clear();
            }
        }

        /// <summary>
        /// Stops the named log; its messages are kept.
        /// </summary>
        /// <param name="logName">The log name.</param>
        public LogControlReturn StopListenerLog(string logName)
        {
            lock (m_Locker)
            {
                if (!m_aLogs.ContainsKey(logName))
                    return LogControlReturn.NO_SUCH_LOG;
                m_aStartedLogs.Remove(logName);
                return LogControlReturn.SUCCEEDED;
            }
        }

        /// <summary>
        /// Removes the messages of every log.
        /// </summary>
        public void ClearListenerLogs()
        {
            lock (m_Locker)
            {
                foreach (List<IMessageDescriptor> log in m_aLogs.Values)
                    log.Clear();
            }
        }

        /// <summary>
        /// Removes the messages of the named log.
        /// </summary>
        /// <param name="logName">The log name.</param>
        public LogControlReturn ClearListenerLog(string logName)
        {
            lock (m_Locker)
            {
                if (!m_aLogs.ContainsKey(logName))
                    return LogControlReturn.NO_SUCH_LOG;
                m_aLogs[logName].Clear();
                return LogControlReturn.SUCCEEDED;
            }
        }

        /// <summary>
        /// Removes the named log and its messages.
        /// </summary>
        /// <param name="logName">The log name.</param>
        public LogControlReturn DeleteListenerLog(string logName)
        {
            lock (m_Locker)
            {
                if (!m_aLogs.Remove(logName))
                    return LogControlReturn.NO_SUCH_LOG;
                m_aStartedLogs.Remove(logName);
                return LogControlReturn.SUCCEEDED;
            }
        }

        /// <summary>
        /// Gets each log with its status, STARTED or STOPPED.
        /// </summary>
        public IDictionary<string, LogControlReturn> ListenerLogsStatus()
        {
            lock (m_Locker)
            {
                var status = new Dictionary<string, LogControlReturn>();
                foreach (string logName in m_aLogs.Keys)
                    status.Add(logName, m_aStartedLogs.Contains(logName) ? LogControlReturn.STARTED : LogControlReturn.STOPPED);
                return status;
            }
        }

        /// <summary>
        /// Gets a copy of the messages of each log.
        /// </summary>
        public IDictionary<string, IList<IMessageDescriptor>> ListenerLogSnapShotAll()
        {
            lock (m_Locker)
            {
                var snapShot = new Dictionary<string, IList<IMessageDescriptor>>();
                foreach (KeyValuePair<string, List<IMessageDescriptor>> log in m_aLogs)
                    snapShot.Add(log.Key, new List<IMessageDescriptor>(log.Value));
                return snapShot;
            }
        }

        /// <summary>
        /// Gets, for each log, the count of its messages of the given level.
        /// </summary>
        /// <param name="errorLevel">The level to count.</param>
        public IDictionary<string, int> ListenerLogSnapShotAllByErrorLevelCount(Level errorLevel)
        {
            lock (m_Locker)
            {
                var counts = new Dictionary<string, int>();
                foreach (KeyValuePair<string, List<IMessageDescriptor>> log in m_aLogs)
                {
                    int count = 0;
                    foreach (IMessageDescriptor message in log.Value)
                    {
                        if (message.Level.Value == errorLevel.Value)
                            count++;
                    }
                    counts.Add(log.Key, count);
                }
                return counts;
            }
        }
    }
}
