using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using IXVIVEL.Logging.Properties;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// Provides the functionalities of the IXVIVEL logging framework.
    /// </summary>
    public abstract class LogManager : ILogManager
    {
        /// <summary>
        /// Gets the listeners manager.
        /// </summary>
        /// <value>The listeners manager.</value>
        public abstract IListenersManager ListenersManager { get; set; }

        /// <summary>
        /// Gets the logger factory.
        /// </summary>
        /// <value>The logger factory.</value>
        public abstract ILoggerFactory LoggerFactory { get; set; }

		/// <summary>
        /// Gets the default <see cref="ILogger" /> to log messages through the IXVIVEL logging framework.
        /// </summary>
		/// <returns>The default IXVIVEL logger.</returns>
        public abstract ILogger GetLogger();

		/// <summary>
        /// Gets a <see cref="ILogger" /> instance to log messages through the IXVIVEL logging framework.
        /// </summary>
        /// <param name="name">The name of the desired logger.</param>
		/// <returns>The desired IXVIVEL logger.</returns>
        public abstract ILogger GetLoggerByName(string name);

        /// <summary>
        /// Gets the available listeners.
        /// </summary>
        /// <returns>The collection of the available listeners.</returns>
        public abstract IList GetAvailableListeners();

        /// <summary>
        /// Gets the specified listener.
        /// </summary>
        /// <param name="name">The name of the listener to be retrieved.</param>
        /// <returns>An initialized listener.</returns>
        public abstract IListener GetListener(string name);

        /// <summary>
        /// Gets a specified listener initialized with specified arguments.
        /// </summary>
        /// <param name="name">The name of the listener to be retrieved.</param>
        /// <param name="args">The arguments to initialize the listener.</param>
        /// <returns>An initialized listener.</returns>
        public abstract IListener GetListenerWithArguments(string name, params object[] args);

        /// <summary>
        /// Creates an instance of the <see cref="LogManager"/> class with inner <see cref="DefaultLoggerFactory"/>
        /// and <see cref="DefaultListenersManager"/>.
        /// </summary>
        /// <returns>A reference to the newly created instance of the LogManager class.</returns>
        public static LogManager Create()
        {
            // Every overload ends in the three-argument Create, which validates all inputs.
            return Create(new DefaultLoggerFactory());
        }

        /// <summary>
        /// Creates an instance of the <see cref="LogManager"/> class with inner <see cref="DefaultLoggerFactory"/>,
        /// <see cref="DefaultListenersManager"/>, and with explicitly stated listeners directory path.
        /// </summary>
        /// <param name="path">The plugin directory path.</param>
        /// <returns>A reference to the newly created instance of the LogManager class.</returns>
        public static LogManager Create(string path)
        {
            return Create(path, new DefaultLoggerFactory());
        }

        /// <summary>
        /// Creates an instance of the <see cref="LogManager"/> class with inner <see cref="DefaultLoggerFactory"/>.
        /// </summary>
        /// <param name="loggerFactory">The logger factory.</param>
        /// <returns>
        /// A reference to the newly created instance of the LogManager class.
        /// </returns>
        public static LogManager Create(ILoggerFactory loggerFactory)
        {
            return Create(GetListenersDirectoryPath(), loggerFactory);
        }

        /// <summary>
        /// Creates an instance of the <see cref="LogManager"/> class with inner <see cref="DefaultListenersManager"/>.
        /// </summary>
        /// <param name="listenersManager">The listeners manager.</param>
        /// <returns>
        /// A reference to the newly created instance of the LogManager class.
        /// </returns>
        public static LogManager Create(IListenersManager listenersManager)
        {
            return Create(GetListenersDirectoryPath(), new DefaultLoggerFactory(), listenersManager);
        }

        /// <summary>
        /// Creates an instance of the <see cref="LogManager"/> class with specified listeners directory, 
        /// logger factory.
        /// </summary>
        /// <param name="path">The plugin directory path.</param>
        /// <param name="loggerFactory">The logger factory.</param>
        /// <returns>A reference to the newly created instance of the LogManager class.</returns>
        public static LogManager Create(string path, ILoggerFactory loggerFactory)
        {
            // The listeners manager comes from the plug-in API factory rather than being
            // constructed directly.
            return Create(path, loggerFactory, PluginApi.PluginPointFactory.Create<DefaultListenersManager>());
        }

        /// <summary>
        /// Creates an instance of the <see cref="LogManager"/> class with specified listeners directory,
        /// and listeners manager.
        /// </summary>
        /// <param name="path">The plugin directory path.</param>
        /// <param name="listenersManager">The listeners manager.</param>
        /// <returns>A reference to the newly created instance of the LogManager class.</returns>
        public static LogManager Create(string path, IListenersManager listenersManager)
        {
            return Create(path, new DefaultLoggerFactory(), listenersManager);
        }

        /// <summary>
        /// Creates an instance of the <see cref="LogManager"/> class with specified logger factory
        /// and listeners manager.
        /// </summary>
        /// <param name="loggerFactory">The logger factory.</param>
        /// <param name="listenersManager">The listeners manager.</param>
        /// <returns>A reference to the newly created instance of the LogManager class.</returns>
        public static LogManager Create(ILoggerFactory loggerFactory, IListenersManager listenersManager)
        {
            return Create(GetListenersDirectoryPath(), loggerFactory, listenersManager);
        }

        /// <summary>
        /// Creates an instance of the <see cref="LogManager" /> class with specified plugin directory path,
        /// logger factory, and listeners manager.
        /// </summary>
        /// <param name="path">The plugin directory path.</param>
        /// <param name="loggerFactory">The logger factory.</param>
        /// <param name="listenersManager">The listeners manager.</param>
        /// <returns>A reference to the newly created instance of the LogManager class.</returns>
        public static LogManager Create(string path, ILoggerFactory loggerFactory, IListenersManager listenersManager)
        {
            // The path is checked here as well as in discovery, so a missing folder fails before
            // any manager is built.
            ApiValidator.ValidateInputDirectoryPath(path, "path");
            ApiValidator.Validate(loggerFactory, "loggerFactory");
            ApiValidator.Validate(listenersManager, "listenersManager");

            return new DefaultLogManager(path, loggerFactory, listenersManager);
        }

        /// <summary>
        /// Gets the code base directory path.
        /// </summary>        
        /// <returns>Code base directory path</returns>        
        private static string GetCodeBaseDirectoryPath()
        {
            Uri codeBase;
            // CodeBase gives the original load location even when the assembly is shadow-copied,
            // as it can be for web applications.
            string location = Assembly.GetExecutingAssembly().CodeBase;
            codeBase = new Uri(location, UriKind.Absolute);
            // LocalPath turns the file URI into a normal path and unescapes characters such as
            // spaces.
            return Path.GetDirectoryName(codeBase.LocalPath);
        }

        /// <summary>
        /// Gets the listeners directory path as specified in application configuration file.
        /// </summary>
        /// <returns>The directory path.</returns>
        private static string GetListenersDirectoryPath()
        {
            string path;

            string codeBaseDirectory = GetCodeBaseDirectoryPath();

            path = Properties.Settings.Default.PluginListenersDirectoryPath;
            if (!string.IsNullOrEmpty(path))
            {
                // A relative setting is resolved against the assembly folder, not the process
                // working directory: "Listeners" under C:\App\bin becomes C:\App\bin\Listeners.
                if (!Path.IsPathRooted(path))
                {
                    path = Path.Combine(codeBaseDirectory, path);
                }

                // An explicitly configured folder must exist; only the default below falls back
                // silently.
                if (!Directory.Exists(path))
                {
                    throw new DirectoryNotFoundException(string.Format(
                        CultureInfo.CurrentCulture,
                        Resources.DirectoryNotFound,
                        path));
                }

                return path;
            }

            // default directory path is the "Listeners" folder inside the code base directory
            path = Path.Combine(codeBaseDirectory, "Listeners");
            // Without a Listeners subfolder the assembly folder itself is searched for plug-ins.
            return Directory.Exists(path) ? path : codeBaseDirectory;
        }
    }
}
