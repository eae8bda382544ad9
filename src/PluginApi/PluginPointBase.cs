using System;
using System.Collections.Generic;
using System.Security.Policy;
using System.Security.Permissions;

namespace IXVIVEL.PluginApi
{
    /// <summary>
    /// Base class for plugin points; it is marshal-by-reference so it can be created in another
    /// domain and used through a proxy.
    /// </summary>
    public abstract class PluginPointBase : MarshalByRefObject, IPluginPoint
    {
        private readonly List<string> interfaces = new List<string>();
        private IAssemblyLoader assemblyLoader;
        private IPluginFactory pluginFactory;
        private IPluginDictionary plugins = new PluginDictionary();

        /// <summary>
        /// Gets the domain where the object was instantiated.
        /// </summary>
        public AppDomain Domain
        {
            get { return AppDomain.CurrentDomain; }
        }

        /// <summary>
        /// Gets a list with all the interfaces the object uses in the discovery process.
        /// </summary>
        protected IList<string> Interfaces
        {
            get { return interfaces; }
        }

        /// <summary>
        /// Gets or sets the factory used to create plugin objects.
        /// </summary>
        protected IPluginFactory PluginFactory
        {
            get { return pluginFactory; }
            set { pluginFactory = value; }
        }

        /// <summary>
        /// Gets or sets the assembly loader to be used when creating plugins.
        /// </summary>
        protected IAssemblyLoader AssemblyLoader
        {
            get { return assemblyLoader; }
            set { assemblyLoader = value; }
        }

        /// <summary>
        /// Gets a dictionary containing the plugins discovered.
        /// </summary>
        protected IPluginDictionary Plugins
        {
            get { return plugins; }
        }

        #region IPluginPoint Members
        /// <summary>
        /// Discover all the plugins in one folder. Previously discovered plugins will be removed from the list
        /// (see PluginsListUpdated)
        /// </summary>
        /// <param name="folder">A string with the path of the folder where the discovery will occur.</param>
        public virtual void DiscoverPluginsFromFolder(string folder)
        {
            // A new discoverer is made for each call, so the current factory, loader and handlers
            // are always used.
            IPluginDiscover discover = CreateDiscover();
            // The list is cleared only after the discoverer is made; if discovery then throws, the
            // list stays empty.
            Plugins.Clear();
            AddPluginsToDictionary(discover.GetPluginsFromFolder(interfaces.ToArray(), folder));
        }

        /// <summary>
        /// Discover all the plugins in one assembly. Previously discovered plugins will be removed from the list
        /// (see PluginsListUpdated)
        /// </summary>
        /// <param name="assemblyName">A string with the name of the assembly where the discovery will occur.</param>
        public virtual void DiscoverPluginsFromAssembly(string assemblyName)
        {
            IPluginDiscover discover = CreateDiscover();
            // clear out any old values before we run the plugin discovery
            Plugins.Clear();
            AddPluginsToDictionary(discover.GetPluginsFromAssembly(interfaces.ToArray(), assemblyName));
        }

        /// <summary>
        /// Discover all the plugins in one folder and add them to the list of modules if they are not already there.
        /// </summary>
        /// <param name="folder">A string with the path of the folder where the discovery will occur.</param>
        public virtual void AddPluginsFromFolder(string folder)
        {
            IPluginDiscover discover = CreateDiscover();
            AddPluginsToDictionary(discover.GetPluginsFromFolder(interfaces.ToArray(), folder));
        }
 
        /// <summary>
        /// Discover all the plugins in one assembly and add them to the list of modules if they are not already there.
        /// </summary>
        /// <param name="assemblyName">A string with the name of the assembly where the discovery will occur.</param>
        public virtual void AddPluginsFromAssembly(string assemblyName)
        {
            IPluginDiscover discover = CreateDiscover();
            AddPluginsToDictionary(discover.GetPluginsFromAssembly(interfaces.ToArray(), assemblyName));
        }

        #endregion

        /// <summary>
        /// Override this method to perform special actions when the list of plugins gets updated.
        /// </summary>
        protected virtual void PluginsListUpdated()
        {}

        /// <summary>
        /// Handler for the AssemblyLoadError from a IPluginDiscover object. This base implementation doesn't do
        /// anything except implement the needed methods.
        /// </summary>
        protected virtual void OnAssemblyLoadError(object sender, LoaderExceptionCachedEventArgs e)
        {}

        /// <summary>
        /// Handler for the TypeLoadError from a IPluginDiscover object. This base implementation doesn't do
        /// anything except implement the needed methods.
        /// </summary>
        protected virtual void OnTypeLoadError(object sender, LoaderExceptionCachedEventArgs e)
        {}

        /// <summary>
        /// Returning null keeps the remote object from timing out under its remoting lease.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.Infrastructure)]
        public override object InitializeLifetimeService()
        {
            // Returning null to ensure the object lives indefinitely, because it is not marked serializable, and in a new domain we cannot access the
            // original lifetime service which services this object.
            return null;
        }


        /// <summary>
        /// Helper method to create the IPluginDiscover object.
        /// </summary>
        /// <returns>The discovery object</returns>
        private IPluginDiscover CreateDiscover()
        {
            // Errors are never thrown by this discoverer; they reach the overridable handlers
            // only.
            IPluginDiscover discover = new PluginDiscover();
            if (this.pluginFactory != null)
                discover.PluginFactory = this.pluginFactory;
            if (this.assemblyLoader != null)
                discover.AssemblyLoader = this.assemblyLoader;
            discover.ThrowAssemblyExceptions = false;
            discover.ThrowTypeExceptions = false;
            // The handlers are called across the domain boundary, which works because this object
            // is marshal-by-reference.
            discover.AssemblyLoadError += OnAssemblyLoadError;
            discover.TypeLoadError += OnTypeLoadError;
            return discover;
        }

        /// <summary>
        /// Helper method to add new plugins to the list.
        /// </summary>
        /// <param name="pluginDictionary">The collection of plugins just discovered.</param>
        private void AddPluginsToDictionary(IPluginDictionary pluginDictionary)
        {
            bool updated = false;
            foreach (KeyValuePair<string, IPlugin> newPlugin in pluginDictionary)
            {
                // Names already present are kept and the new entry is dropped; the update hook
                // runs only when at least one plugin was added.
                if (!Plugins.ContainsKey(newPlugin.Key))
                {
                    Plugins.Add(newPlugin);
                    updated = true;
                }
            }
            if (updated)
                PluginsListUpdated();
        }
    }
}
