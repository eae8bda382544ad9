using System.Collections;
using System.Collections.Generic;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// Provides the functionalities of the IXVIVEL logging framework.
    /// </summary>
    public sealed class DefaultLogManager : LogManager
    {
        /// <summary>
        /// One lock protects the factory, the listeners manager, the default logger and the name
        /// cache.
        /// </summary>
        private readonly object m_Locker;
        private ILoggerFactory m_LoggerFactory;
        private IListenersManager m_ListenersManager;
        private ILogger m_DefaultLogger;
        private readonly Dictionary<string, ILogger> m_aLoggers;

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultLogManager"/> class with specified plugin directory path, 
        /// logger factory and listeners manager.
        /// </summary>
        /// <param name="path">The plugin directory path.</param>
        /// <param name="loggerFactory">The logger factory.</param>
        /// <param name="listenersManager">The listeners manager.</param>
        internal DefaultLogManager(string path, ILoggerFactory loggerFactory, IListenersManager listenersManager)
            : base()
        {
            m_Locker = new object();
            m_aLoggers = new Dictionary<string, ILogger>();

            // Assigned through the properties so null values are rejected before discovery runs.
            LoggerFactory = loggerFactory;
            ListenersManager = listenersManager;

            // Discovery runs once at construction; listener plug-ins added to the folder later are
            // not seen.
            m_ListenersManager.DiscoverListeners(path);
        }


        /// <summary>
        /// Gets the listeners manager.
        /// </summary>
        /// <value>The listeners manager.</value>
        public override IListenersManager ListenersManager
        {
            get
            {
                lock (m_Locker)
                {
                    return m_ListenersManager;
                }
            }
            set
            {
                ApiValidator.Validate(value, "value");
                lock (m_Locker)
                {
                    m_ListenersManager = value;
                }
            }
        }

        /// <summary>
        /// Gets the logger factory.
        /// </summary>
        /// <value>The logger factory.</value>
        public override ILoggerFactory LoggerFactory
        {
            get
            {
                lock (m_Locker)
                {
                    return m_LoggerFactory;
                }
            }
            set
            {
                ApiValidator.Validate(value, "value");
                lock (m_Locker)
                {
                    m_LoggerFactory = value;
                }
            }
        }

        /// <summary>
        /// Gets the default <see cref="ILogger" /> to log messages through the IXVIVEL logging framework.
        /// </summary>
        /// <returns>The default IXVIVEL logger.</returns>
        public override ILogger GetLogger()
        {
            lock (m_Locker)
            {
                if (m_DefaultLogger == null)
                {
                    // The default logger is created lazily under this fixed name and kept even if
                    // the factory is replaced later.
                    m_DefaultLogger = m_LoggerFactory.CreateLogger("<default>");
                }
                return m_DefaultLogger;
            }
        }

        /// <summary>
        /// Gets a <see cref="ILogger" /> instance to log messages through the IXVIVEL logging framework.
        /// </summary>
        /// <param name="name">The name of the desired logger.</param>
        /// <returns>The desired IXVIVEL logger.</returns>
        public override ILogger GetLoggerByName(string name)
        {
            ILogger logger;
            lock (m_Locker)
            {
                // A null name makes the dictionary lookup throw ArgumentNullException. This cache
                // sits on top of the factory's own one, so replacing the factory does not affect
                // names already requested.
                if (!m_aLoggers.TryGetValue(name, out logger))
                {
                    logger = m_LoggerFactory.CreateLogger(name);
                    m_aLoggers.Add(name, logger);
                }
            }

            return logger;
        }

        /// <summary>
        /// Gets the available listeners.
        /// </summary>
        /// <returns>The collection of the available listeners.</returns>
        public override IList GetAvailableListeners()
        {
            // This call and the ones below read the field without taking the lock.
            return m_ListenersManager.GetAvailableListeners();
        }

        /// <summary>
        /// Gets the specified listener.
        /// </summary>
        /// <param name="name">The name of the listener to be retrieved.</param>
        /// <returns>An initialized listener.</returns>
        public override IListener GetListener(string name)
        {
            ApiValidator.Validate(name, "name");
            // The cast chooses a null argument array rather than an array holding one null.
            return GetListenerWithArguments(name, null);
        }

        /// <summary>
        /// Gets a specified listener initialized with specified arguments.
        /// </summary>
        /// <param name="name">The name of the listener to be retrieved.</param>
        /// <param name="args">The arguments to initialize the listener.</param>
        /// <returns>An initialized listener.</returns>
        public override IListener GetListenerWithArguments(string name, params object[] args)
        {
            ApiValidator.Validate(name, "name");
            return m_ListenersManager.CreateListenerWithArguments(name, args);
        }
    }
}
