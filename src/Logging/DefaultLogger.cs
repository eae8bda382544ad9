using System;
using System.Collections;
using System.Collections.Generic;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// A logger with fixed message "form".
    /// </summary>
    public sealed class DefaultLogger : MarshalByRefObject , ILogger, IDisposable, IListenerControl
    {
        /// <summary>
        /// Keyed by listener name; a second listener with the same name is ignored, not replaced.
        /// </summary>
        private readonly Dictionary<string, IListener> listeners = new Dictionary<string, IListener>();
        private readonly object locker = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultLogger" /> class.
        /// </summary>
        /// <param name="name">The name of the logger.</param>
        internal DefaultLogger(string name)
        {
            // The name is required because the factory uses it as a dictionary key.
            Name = name ?? throw new ArgumentNullException("name");
        }

        /// <summary>
        /// Gets the name of the logger.
        /// </summary>
        /// <value>The name of the logger.</value>
        public string Name { get; }

        /// <summary>
        /// Gets or sets the minimum level of messages which can be logged by the logger.
        /// </summary>
        /// <value>The minimum level of the logger.</value>
        public Level MinimumLevel { get; set; }

        /// <summary>
        /// Gets or sets the maximum level of messages which can be logged by the logger.
        /// </summary>
        /// <value>The maximum level of the logger.</value>
        public Level MaximumLevel { get; set; }

        /// <summary>
        /// Creates the message descriptor.
        /// </summary>
        /// <returns>
        /// Returns a new instance of the <see cref="IMessageDescriptor"/>.
        /// </returns>
        public IMessageDescriptor CreateMessageDescriptor()
        {
            return new MessageDescriptor()
            {
                Environment = new Diagnostics.EnvironmentSnapshot()
            };
        }

        /// <summary>
        /// Creates a message descriptor and sets its fields with passed values.
        /// </summary>
        /// <param name="messageId">The message id.</param>
        /// <param name="level">The level.</param>
        /// <param name="message">The message.</param>
        /// <param name="messageArgs">The message arguments.</param>
        /// <param name="exception">The exception.</param>
        /// <returns>
        /// Returns a new instance of the <see cref="IMessageDescriptor" />.
        /// </returns>
        public IMessageDescriptor CreateMessageDescriptorWithValues(string messageId, Level level, string message, object[] messageArgs, Exception exception)
        {
            return new MessageDescriptor()
            {
                MessageId = messageId,
                Level = level,
                Message = message,
                MessageArgs = messageArgs,
                Environment = new Diagnostics.EnvironmentSnapshot(),
                Exception = exception
            };
        }

        /// <summary>
        /// Logs the specified message.
        /// </summary>
        /// <param name="message">The message to log.</param>
        public void Log(IMessageDescriptor message)
        {
            if (message is null)
            {
                throw new ArgumentNullException("message");
            }

            // A null bound means no limit on that side; both bounds are inclusive.
            if (MinimumLevel != null && message.Level < MinimumLevel)
                return;

            if (MaximumLevel != null && message.Level > MaximumLevel)
                return;

            LogToListeners(message);
        }

        /// <summary>
        /// Registers the specified listener.
        /// </summary>
        /// <param name="listener">The listener.</param>
        public void RegisterListener(IListener listener)
        {
            if (listener is null)
            {
                throw new ArgumentNullException("listener");
            }

            // The same lock guards logging, so registration waits until any message in progress
            // has reached every listener.
            lock (locker)
            {
                if (!listeners.ContainsKey(listener.Name))
                {
                    listeners.Add(listener.Name, listener);
                }
            }
        }

        /// <summary>
        /// Unregisters the listener by the specified name.
        /// </summary>
        public void UnregisterListener(string name)
        {
            lock (locker)
            {
                listeners.Remove(name);
            }
        }

        /// <summary>
        /// Gets the registered listeners.
        /// </summary>
        /// <returns>
        /// Collection of registered listeners.
        /// </returns>
        public IList GetRegisteredListeners()
        {
            lock (locker)
            {
                // A copy is returned so callers can enumerate it without holding the lock.
                return new List<string>(listeners.Keys);
            }
        }

        /// <summary>
        /// Start the listener logging.
        /// </summary>
        /// <param name="logName"> The log name for rolling.</param>
        public void StartListenerLog(string logName)
        {
            lock (locker)
            {
                foreach (IListener listener in listeners.Values)
                {
                    // Only the first listener that supports control is used; enumeration order of
                    // the dictionary decides which one, and the rest are skipped.
                    if (listener is IListenerControl)
                    {
                        (listener as IListenerControl).StartListenerLog(logName);
                        return;
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Stops the listeners log.
        /// </summary>
        public void StopListenerLogs()
        {
            lock (locker)
            {
                foreach (IListener listener in listeners.Values)
                {
                    if (listener is IListenerControl)
                    {
                        (listener as IListenerControl).StopListenerLogs();
                        return;
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Stops the listener log.
        /// </summary>
        /// <param name="logName">Log Name.</param>
        public LogControlReturn StopListenerLog(string logName)
        {
            lock (locker)
            {
                // With no controllable listener the call reports success without doing anything.
                LogControlReturn ret = LogControlReturn.SUCCEEDED;
                foreach (IListener listener in listeners.Values)
                {
                    if (listener is IListenerControl)
                    {
                        return (listener as IListenerControl).StopListenerLog(logName);
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// Clears the listener logs.
        /// </summary>
        public void ClearListenerLogs()
        {
            lock (locker)
            {
                foreach (IListener listener in listeners.Values)
                {
                    if (listener is IListenerControl)
                    {
                        (listener as IListenerControl).ClearListenerLogs();
                        return;
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Clears the listener log.
        /// </summary>
        /// <param name="logName">The log name to clear.</param>
        public LogControlReturn ClearListenerLog(string logName)
        {
            lock (locker)
            {
                LogControlReturn ret = LogControlReturn.SUCCEEDED;
                foreach (IListener listener in listeners.Values)
                {
                    if (listener is IListenerControl)
                    {
                        return (listener as IListenerControl).ClearListenerLog(logName);
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// Deletes the listener log.
        /// </summary>
        /// <param name="logName">The log name to be deleted.</param>
        public LogControlReturn DeleteListenerLog(string logName)
        {
            lock (locker)
            {
                LogControlReturn ret = LogControlReturn.SUCCEEDED;
                foreach (IListener listener in listeners.Values)
                {
                    if (listener is IListenerControl)
                    {
                        return (listener as IListenerControl).DeleteListenerLog(logName);
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// Listeners the logs status.
        /// </summary>
        public IDictionary<string, LogControlReturn> ListenerLogsStatus()
        {
            lock (locker)
            {
                // Returns null, not an empty dictionary, when no listener supports control; the
                // two snapshot methods below behave the same way.
                IDictionary<string, LogControlReturn> ret = null;
                foreach (IListener listener in listeners.Values)
                {
                    if (listener is IListenerControl)
                    {
                        return (listener as IListenerControl).ListenerLogsStatus();
                    }
                }

                return ret;
            }
        }
        /// <summary>
        /// Gets all the log snap shots.
        /// </summary>
        /// <returns>The project event log snapshot dictionary</returns>
        public IDictionary<string, IList<IMessageDescriptor>> ListenerLogSnapShotAll()
        {
            lock (locker)
            {
                IDictionary<string, IList<IMessageDescriptor>> ret = null;
                foreach (IListener listener in listeners.Values)
                {
                    if (listener is IListenerControl)
                    {
                        return (listener as IListenerControl).ListenerLogSnapShotAll();
                    }
                }

                return ret;
            }
        }
        /// <summary>
        /// Gets all the log snap shots by error level count.
        /// </summary>
        /// <returns>The project event log snapshot dictionary based on error level</returns>
        public IDictionary<string, int> ListenerLogSnapShotAllByErrorLevelCount(Level errorLevel)
        {
            lock (locker)
            {
                IDictionary<string, int> ret = null;
                foreach (IListener listener in listeners.Values)
                {
                    if (listener is IListenerControl)
                    {
                        return (listener as IListenerControl).ListenerLogSnapShotAllByErrorLevelCount(errorLevel);
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            lock (locker)
            {
                foreach (IListener listener in listeners.Values)
                {
                    // Every listener is closed before the registry is emptied; an exception from
                    // one Close leaves the remaining ones open and registered.
                    listener.Close();
                }
                listeners.Clear();
            }
        }

        /// <summary>
        /// Logs to the listeners.
        /// </summary>
        /// <param name="message">The message to log.</param>
        private void LogToListeners(IMessageDescriptor message)
        {
            if (message is null)
            {
                throw new ArgumentNullException("message");
            }

            // Listeners are called while the lock is held, so a slow listener delays every other
            // thread logging through this logger.
            lock (locker)
            {
                foreach (IListener listener in listeners.Values)
                {
                    listener.DoLog(message);
                }
            }
        }
    }
}
