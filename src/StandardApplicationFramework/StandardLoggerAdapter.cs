using System;
using System.Collections.Generic;
using IXVIVEL.Messages;
using IXVIVEL.Logging;

namespace IXVIVEL.StandardApplicationFramework
{
    /// <summary>
    /// A wrapper around an existing StandardLogger with void return types,
    /// adatped as Singleton.
    /// </summary>
    [Serializable]
    public class StandardLoggerAdapter : IMessageLogger, IDisposable, IControlledMessageLogger
    {
        #region Properties
        /// <summary>
        /// The maximum level a message can be. Eg. Info, Warning, Error.
        /// Exceptions are treated separate.
        /// Setting an invalid "max" value will force it equal to the Min.
        /// </summary>
        public Level MaximumLevel
        {
            // Both level properties pass straight through to the static StandardLogger, so every
            // adapter instance shares one level range.
            get { return StandardLogger.MaximumLevel; }
            set { StandardLogger.MaximumLevel = value; }
        }
        /// <summary>
        /// The minimum level a message can be. Eg. Info, Warning, Error.
        /// Exceptions are treated separate.
        /// Setting an invalid "min" value will force it equal to the current Max.
        /// </summary>
        public Level MinimumLevel
        {
            get { return StandardLogger.MinimumLevel; }
            set { StandardLogger.MinimumLevel = value; }
        }
        #endregion
        /// <summary>
        /// Constructs a StandardLoggerAdapter instance.
        /// </summary>
        public StandardLoggerAdapter(string moduleNameOnly,        string pathToLogFile, 
                                        IMessageStore store,        IMessageIdToLevelMap mapping )
        {
            // Initialize the native, singleton, standard logger (within a protective shell)
            StandardLogger.Initialize(moduleNameOnly, pathToLogFile, store, mapping);
            // The maximum is set before the minimum. StandardLogger adjusts an invalid value
            // toward the other bound, so with this order the range comes out as Debug to Error.
            MaximumLevel = Level.Error;
            MinimumLevel = Level.Debug;
        }
        /// <summary>
        /// Log a message by the ID.
        /// </summary>
        public void Log(string messageId, params object[] messageArgs)
        {
            try
            {
                // Every call is wrapped so that a logging failure never reaches the caller; the
                // failure is reported through LoggerException instead.
                StandardLogger.Log(messageId, messageArgs);
            }
            catch ( Exception e )
            {
                LoggerException(e);
            }
        }

        /// <summary>
        /// Log a message by the ID.
        /// </summary>
        public void Log(int messageId, params object[] messageArgs)
        {
            try
            {
                StandardLogger.Log(messageId, messageArgs);
            }
            catch ( Exception e )
            {
                LoggerException(e);
            }
        }

        /// <summary>
        /// Log a message by the ID. The category is not used.
        /// </summary>
        public void Log(string messageId, string category, params object[] messageArgs)
        {
            try
            {
                // The category argument is accepted only to satisfy the interface and is dropped
                // here.
                StandardLogger.Log(messageId, messageArgs);
            }
            catch ( Exception e )
            {
                LoggerException(e);
            }
        }

        /// <summary>
        /// Log a message by the ID. The category is not used.
        /// </summary>
        public void Log(int messageId, string category, params object[] messageArgs)
        {
            try
            {
                StandardLogger.Log(messageId, messageArgs);
            }
            catch ( Exception e )
            {
                LoggerException(e);
            }
        }

        /// <summary>
        /// Log a message by the ID with an exception. The category is not used.
        /// </summary>
        public void Log(string messageId, string category, Exception exception, params object[] messageArgs)
        {
            try
            {
                StandardLogger.Log(messageId, exception, messageArgs);
            }
            catch ( Exception e )
            {
                LoggerException(e);
            }
        }

        /// <summary>
        /// Log a message by the ID with an exception. The category is not used.
        /// </summary>
        public void Log(int messageId, string category, Exception exception, params object[] messageArgs)
        {
            try
            {
                StandardLogger.Log(messageId, exception, messageArgs);
            }
            catch ( Exception e )
            {
                LoggerException(e);
            }
        }

        /// <summary>
        /// Log a message by the ID with an exception.
        /// </summary>
        public void Log(string messageId, Exception exception, params object[] messageArgs)
        {
            try
            {
                StandardLogger.Log(messageId, exception, messageArgs);
            }
            catch ( Exception e )
            {
                LoggerException(e);
            }
        }

        /// <summary>
        /// Log a message by the ID with an exception.
        /// </summary>
        public void Log(int messageId, Exception exception, params object[] messageArgs)
        {
            try
            {
                StandardLogger.Log(messageId, exception, messageArgs);
            }
            catch ( Exception e )
            {
                LoggerException(e);
            }
        }

        /// <summary>
        /// Log a message by the ID. Overloads accepting environment are an
        /// optional addition to the interface, requiring the client
        /// to make a decision as to the "cost" of getting the environment
        /// variables.
        /// </summary>
        public void Log(string messageId, Exception exception, IXVIVEL.Diagnostics.IEnvironmentSnapshot environment, params object[] messageArgs)
        {
            try
            {
                // The environment snapshot is accepted but never forwarded, so the caller pays the
                // cost of building it for nothing.
                StandardLogger.Log(messageId, exception, messageArgs);
            }
            catch ( Exception e )
            {
                LoggerException(e);
            }
        }

        /// <summary>
        /// Log a message by the ID. Overloads accepting environment are an
        /// optional addition to the interface, requiring the client
        /// to make a decision as to the "cost" of getting the environment
        /// variables.
        /// </summary>
        public void Log(int messageId, Exception exception, IXVIVEL.Diagnostics.IEnvironmentSnapshot environment, params object[] messageArgs)
        {
            try
            {
                StandardLogger.Log(messageId, exception, messageArgs);
            }
            catch ( Exception e )
            {
                LoggerException(e);
            }
        }

        /// <summary>
        /// Log a message by the ID with an explicit level and message text.
        /// </summary>
        public void Log(string messageId, Level level, string message, Exception exception, params object[] messageArgs)
        {
            try
            {
                StandardLogger.Log(messageId, level, message, exception, messageArgs);
            }
            catch ( Exception e )
            {
                LoggerException(e);
            }
        }

        #region Controlled Logging - Future Release

        /// <summary>
        /// Starts a controlled log.
        /// </summary>
        public void StartControlledLog(string logName)
        {
            try
            {
                IXVIVEL.Logging.StandardLogger.StartLog(logName);
            }
            catch ( Exception e )
            {
                LoggerException(e);
            }
        }

        /// <summary>
        /// Stops all controlled logs.
        /// </summary>
        public void StopControlledLogs()
        {
            try
            {
                IXVIVEL.Logging.StandardLogger.StopLogs();
            }
            catch ( Exception e )
            {
                LoggerException(e);
            }
        }

        /// <summary>
        /// Stops a controlled log.
        /// </summary>
        public IXVIVEL.Logging.LogControlReturn StopControlledLog(string logName)
        {
            // If StopLog throws, the caller receives the default LogControlReturn value instead of
            // an exception.
            IXVIVEL.Logging.LogControlReturn logControlReturn = default(IXVIVEL.Logging.LogControlReturn);
            try
            {
                logControlReturn = IXVIVEL.Logging.StandardLogger.StopLog(logName);
            }
            catch ( Exception e )
            {
                LoggerException(e);
            }
            return logControlReturn;
        }
        /// <summary>
        /// Clears all controlled logs.
        /// </summary>
        public void ClearControlledLogs()
        {
            try
            {
                IXVIVEL.Logging.StandardLogger.ClearLogs();
            }
            catch ( Exception e )
            {
                LoggerException(e);
            }
        }

        /// <summary>
        /// Clears a controlled log.
        /// </summary>
        public IXVIVEL.Logging.LogControlReturn ClearControlledLog(string logName)
        {
            IXVIVEL.Logging.LogControlReturn logControlReturn = default(IXVIVEL.Logging.LogControlReturn);
            try
            {
                logControlReturn = IXVIVEL.Logging.StandardLogger.ClearLog(logName);
            }
            catch ( Exception e )
            {
                LoggerException(e);
            }
            return logControlReturn;
        }
        /// <summary>
        /// Deletes a controlled log.
        /// </summary>
        public IXVIVEL.Logging.LogControlReturn DeleteControlledLog(string logName)
        {
            IXVIVEL.Logging.LogControlReturn logControlReturn = default(IXVIVEL.Logging.LogControlReturn);
            try
            {
                logControlReturn = IXVIVEL.Logging.StandardLogger.DeleteLog(logName);
            }
            catch ( Exception e )
            {
                LoggerException(e);
            }
            return logControlReturn;
        }

        public IDictionary<string, IXVIVEL.Logging.LogControlReturn> ControlledLogsStatus()
        {
            IDictionary<string, Logging.LogControlReturn> controlledLogs = new Dictionary<string, Logging.LogControlReturn>();
            try
            {
                // If the call fails, an empty dictionary is returned instead of null, so callers
                // can always enumerate the result.
                controlledLogs = IXVIVEL.Logging.StandardLogger.LogsStatus();
            }
            catch ( Exception e )
            {
                LoggerException(e);
            }
            return controlledLogs;
        }

        public IDictionary<string, IList<IXVIVEL.Logging.IMessageDescriptor>> ControlledLogsSnapShot()
        {
            IDictionary<string, IList<IXVIVEL.Logging.IMessageDescriptor>> aggregatedLogs = new Dictionary<string, IList<IXVIVEL.Logging.IMessageDescriptor>>();
            try
            {
                aggregatedLogs = IXVIVEL.Logging.StandardLogger.LogsSnapShotAll();
            }
            catch ( Exception e )
            {
                LoggerException(e);
            }
            return aggregatedLogs;
        }
        public IDictionary<string, int> ControlledLogsSnapShotByErrorLevelCount(IXVIVEL.Logging.Level errorLevel)
        {
            IDictionary<string, int> aggregatedLogs = new Dictionary<string, int>();
            try
            {
                aggregatedLogs = IXVIVEL.Logging.StandardLogger.LogSnapShotAllByErrorLevelCount(errorLevel);
            }
            catch ( Exception e )
            {
                LoggerException(e);
            }
            return aggregatedLogs;
        }
        #endregion

        private void LoggerException(Exception ex)
        {
            // This call is not wrapped in a try block, so if StandardLogger itself fails here,
            // that exception does propagate to the caller of the Log method.
            StandardLogger.Log("100005", Level.Warning, "Logging failure : {0}", null, ex.Message);
        }

        #region IDisposable Members

        public void Dispose()
        {
            // This disposes the shared static logger. Any other adapter instance that uses
            // StandardLogger afterwards is affected as well.
            StandardLogger.Dispose();
        }

        #endregion
    }
}
