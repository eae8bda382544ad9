using System.Collections;
using System.Collections.Specialized;
using IXVIVEL.PluginApi;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// Provides the functionality of the listeners plugin management.
    /// </summary>
    internal sealed class DefaultListenersManager : PluginPointBase, IListenersManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultListenersManager" /> class.
        /// </summary>
        public DefaultListenersManager()
            : base()
        {
            // Only plug-in types implementing IListener, matched by full type name, are picked up
            // during discovery.
            Interfaces.Add(typeof(IListener).FullName);
        }

        /// <summary>
        /// Creates the specified listener.
        /// </summary>
        /// <param name="typeName">Name of the listener type.</param>
        /// <returns>An initialized listener.</returns>        
        public IListener CreateListener(string typeName)
        {
            return CreateListenerWithArguments(typeName, null);
        }

        /// <summary>
        /// Creates the specified listener.
        /// </summary>
        /// <param name="typeName">Name of the listener type.</param>
        /// <param name="args">The arguments of the listener.</param>
        /// <returns>An initialized listener.</returns>
        public IListener CreateListenerWithArguments(string typeName, params object[] args)
        {
            ApiValidator.Validate(typeName, "typeName");
            // An unknown type name makes the Plugins indexer fail instead of returning null.
            return (IListener)Plugins[typeName].CreateInstance(args);
        }

        /// <summary>
        /// Gets the available listeners.
        /// </summary>
        /// <returns>The collection of the available listeners.</returns>
        public IList GetAvailableListeners()
        {
            // The result is a fresh snapshot of the plug-in names; editing it does not change the
            // registry.
            StringCollection strCol = new StringCollection();
            foreach (string sKey in Plugins.Keys)
                strCol.Add(sKey);
            return strCol;
        }

        /// <summary>
        /// Discovers the listeners.
        /// </summary>
        /// <param name="path">The path.</param>
        public void DiscoverListeners(string path)
        {
            // The folder must exist and be non-empty; discovery is not attempted otherwise.
            ApiValidator.ValidateInputDirectoryPath(path, "path");
            DiscoverPluginsFromFolder(path);
        }
    }
}
