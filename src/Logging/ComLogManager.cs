using System.Runtime.InteropServices;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// Provides the functionalities of the IXVIVEL logging framework for COM visible languages
    /// (e.g. classic ASP).
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ComLogManager : ILogManager
    {
        /// <summary>
        /// All members forward to this inner manager, so COM callers get exactly the behaviour of
        /// the managed LogManager returned by Create.
        /// </summary>
        private ILogManager m_LogManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComLogManager"/> class.
        /// </summary>
        public ComLogManager()
            : base()
        {
            // COM activation needs a parameterless constructor, so the listeners folder comes from
            // configuration or the code base; a missing configured folder throws here.
            m_LogManager = LogManager.Create();
        }

        /// <summary>
        /// Gets the listeners manager.
        /// </summary>
        /// <value>The listeners manager.</value>
        public IListenersManager ListenersManager
        {
            get { return m_LogManager.ListenersManager; }
            // Setting null is rejected by the inner manager's validation, not here.
            set { m_LogManager.ListenersManager = value; }
        }

        /// <summary>
        /// Gets the logger factory.
        /// </summary>
        /// <value>The logger factory.</value>
        public ILoggerFactory LoggerFactory
        {
            get { return m_LogManager.LoggerFactory; }
            set { m_LogManager.LoggerFactory = value; }
        }

        /// <summary>
        /// Gets the default <see cref="ILogger" /> to log messages through the IXVIVEL logging framework.
        /// </summary>
        /// <returns>The default IXVIVEL logger.</returns>
        public ILogger GetLogger()
        {
            return m_LogManager.GetLogger();
        }

        /// <summary>
        /// Gets a <see cref="ILogger" /> instance to log messages through the IXVIVEL logging framework.
        /// </summary>
        /// <param name="name">The name of the desired logger.</param>
        /// <returns>The desired IXVIVEL logger.</returns>
        public ILogger GetLoggerByName(string name)
        {
            return m_LogManager.GetLoggerByName(name);
        }

        /// <summary>
        /// Gets the available listeners.
        /// </summary>
        /// <returns>The collection of the available listeners.</returns>
        public System.Collections.IList GetAvailableListeners()
        {
            return m_LogManager.GetAvailableListeners();
        }

        /// <summary>
        /// Gets the specified listener.
        /// </summary>
        /// <param name="name">The name of the listener to be retrieved.</param>
        /// <returns>An initialized listener.</returns>
        public IListener GetListener(string name)
        {
            return m_LogManager.GetListener(name);
        }

        /// <summary>
        /// Gets a specified listener initialized with specified arguments.
        /// </summary>
        /// <param name="name">The name of the listener to be retrieved.</param>
        /// <param name="args">The arguments to initialize the listener.</param>
        /// <returns>An initialized listener.</returns>
        public IListener GetListenerWithArguments(string name, params object[] args)
        {
            // The params array is forwarded as is; a null array reaches the listeners manager
            // unchanged.
            return m_LogManager.GetListenerWithArguments(name, args);
        }
    }
}
