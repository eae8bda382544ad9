using System;
using System.IO;
using System.Reflection;
using System.Runtime;
using System.Runtime.Remoting;
using IXVIVEL.PluginApi.Properties;

namespace IXVIVEL.PluginApi
{
    /// <summary>
    /// Represents a class to discover plugins based on interfaces.
    /// </summary>
    public class PluginDiscover : MarshalByRefObject, IPluginDiscover
    {
        /// <summary>
        /// Used when a caller gives no filter, so only files ending in ".dll" in the top folder are
        /// scanned.
        /// </summary>
        private const string cntDefaultFilter = "*.dll";

        private IPluginFactory factory;
        private IAssemblyLoader loader;
        /// <summary>
        /// Both flags default to true, so a load error is raised to observers and then thrown again
        /// unless a caller turns the flag off.
        /// </summary>
        private bool throwAssemblyExceptions = true;
        private bool throwTypeExceptions = true;

        /// <summary>
        /// Initializes a new instance of the PluginDiscover class.
        /// </summary>
        public PluginDiscover()
        {
            factory = new DefaultPluginFactory();
            loader = new DefaultAssemblyLoader();
        }

        /// <summary>
        /// Initializes a new instance of the PluginDiscover class with the specified factory.
        /// </summary>
        /// <param name="factory">Factory used for creating plugins.</param>
        /// <exception cref="System.ArgumentNullException">factory is null.</exception>
        public PluginDiscover(IPluginFactory factory)
            : this(factory, new DefaultAssemblyLoader())
        {
        }

        /// <summary>
        /// Initializes a new instance of the PluginDiscover class using the specified loader.
        /// </summary>
        /// <param name="loader">Loader for loading assemblies.</param>
        /// <exception cref="System.ArgumentNullException">loader is null.</exception>
        public PluginDiscover(IAssemblyLoader loader)
            : this(new DefaultPluginFactory(), loader)
        { }

        /// <summary>
        /// Initializes a new instance of the PluginDiscover class on the specified factory and loader.
        /// </summary>
        /// <param name="factory">Factory used for creating plugins.</param>
        /// <param name="loader">Loader for loading assemblies.</param>
        /// <exception cref="System.ArgumentNullException">factory or loader are null.</exception>
        public PluginDiscover(IPluginFactory factory, IAssemblyLoader loader)
        {
            if (factory == null)
                throw new ArgumentNullException("factory");

            if (loader == null)
                throw new ArgumentNullException("loader");

            this.factory = factory;
            this.loader = loader;
        }

        #region IPluginDiscover Members
        /// <summary>
        /// Gets or sets a value indicating if Assembly exceptions must be thrown.
        /// </summary>
        /// <remarks>True if Assembly exceptions must be thrown, otherwise false.</remarks>
        public bool ThrowAssemblyExceptions
        {
            get { return throwAssemblyExceptions; }
            set { throwAssemblyExceptions = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if Type exceptions must be thrown.
        /// </summary>
        /// <remarks>True if Type exceptions must be thrown, otherwise false.</remarks>
        public bool ThrowTypeExceptions
        {
            get { return throwTypeExceptions; }
            set { throwTypeExceptions = value; }
        }

        /// <summary>
        /// Gets or sets the factory creating IPlugin objects.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">value is null</exception>
        public IPluginFactory PluginFactory
        {
            get { return factory; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                factory = value;
            }
        }

        /// <summary>
        /// Gets or sets the loader for loading Assemblies.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">value is null</exception>
        public IAssemblyLoader AssemblyLoader
        {
            get { return loader; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                loader = value;
            }
        }

        /// <summary>
        /// Gets the plugins from assemblies in a folder.
        /// </summary>
        /// <param name="interfaces">Array of interfaces.</param>
        /// <param name="folder">Base folder where discovery starts.</param>
        /// <param name="filter">Filter for selecting assembies.</param>
        /// <returns>
        /// IPlugin collection for every type discovered.
        /// </returns>
        public IPluginDictionary GetPluginsFromFolder(string[] interfaces, string folder, string filter)
        {
            // Scanning happens in a temporary domain so that the assemblies it loads go away with
            // that domain; only the serialized plugin dictionary comes back.
            AppDomain tempDomain = null;

            try
            {
                tempDomain = LoadMeInTempAppDomain();

                // Create a discover helper object inside new AppDomain
                PluginDiscoverHelper discover = CreateDiscoverInAppDomain(tempDomain);

                // Get the plugins
                return discover.GetImplementationTypesFromFolder(interfaces, folder, filter);
            }
            finally
            {
                // And clean up
                if (tempDomain != null)
                {
                    // Unloading in the finally block frees the scanned assemblies even when
                    // discovery throws.
                    AppDomain.Unload(tempDomain);
                }
            }
        }

        /// <summary>
        /// Gets the plugins from assemblies in a folder.
        /// </summary>
        /// <param name="interfaces">Array of interfaces.</param>
        /// <param name="folder">Base folder where discovery starts.</param>
        /// <returns>
        /// IPlugin collection for every type discovered.
        /// </returns>
        public IPluginDictionary GetPluginsFromFolder(string[] interfaces, string folder)
        {
            return GetPluginsFromFolder(interfaces, folder, cntDefaultFilter);
        }

        /// <summary>
        /// Gets the plugins from an assembly.
        /// </summary>
        /// <param name="interfaces">Array of interfaces.</param>
        /// <param name="assemblyName">name of the assembly.</param>
        /// <returns>
        /// IPlugin collection for every type discovered.
        /// </returns>
        public IPluginDictionary GetPluginsFromAssembly(string[] interfaces, string assemblyName)
        {
            // Same isolation as the folder scan, applied to a single assembly.
            AppDomain tempDomain = null;

            try
            {
                tempDomain = LoadMeInTempAppDomain();

                // Create a discover helper object inside new AppDomain
                PluginDiscoverHelper discover = CreateDiscoverInAppDomain(tempDomain);

                // Get the plugins
                return discover.GetImplementationTypesFromAssembly(interfaces, assemblyName);
            }
            finally
            {
                // And clean up
                if (tempDomain != null)
                {
                    AppDomain.Unload(tempDomain);
                }
            }
        }

        /// <summary>
        /// Occurs when an exception is thrown when loading an assembly.
        /// </summary>
        public event EventHandler<LoaderExceptionCachedEventArgs> AssemblyLoadError = (e, l) => { };


        /// <summary>
        /// Occurs when an exception is thrown when loading a type.
        /// </summary>
        public event EventHandler<LoaderExceptionCachedEventArgs> TypeLoadError = (e, l) => { };

        #endregion

        /// <summary>
        /// Transmits TypeLoadError event to observers
        /// </summary>
        /// <param name="sender">Object where the event is launched.</param>
        /// <param name="e">Information about error loading type.</param>
        private void discover_TypeLoadError(object sender, ref LoaderExceptionCachedEventArgs e)
        {
            // Observers are told first; the exception is thrown after them only when
            // ThrowTypeExceptions is set, and it then travels back across the domain boundary to
            // the helper.
            TypeLoadError(this, e);
            if (ThrowTypeExceptions)
                throw e.Exception;

        }

        /// <summary>
        /// Transmits AssemblyLoadError event to observers
        /// </summary>
        /// <param name="sender">Object where the event is launched.</param>
        /// <param name="e">Information about error loading assembly.</param>
        private void discover_AssemblyLoadError(object sender, ref LoaderExceptionCachedEventArgs e)
        {
            // Observers run before the optional rethrow, so they see the error even when discovery
            // goes on.
            AssemblyLoadError(this, e);

            if (ThrowAssemblyExceptions)
                throw e.Exception;
        }

        /// <summary>
        /// Creates a new AppDomain in the same APplication Path as this library
        /// </summary>
        /// <returns>
        /// A new AppDomain instance.
        /// </returns>
        private static AppDomain LoadMeInTempAppDomain()
        {
            //Create new AppDomain setup
            var setup = new AppDomainSetup();

            //Set base path
            setup.ApplicationBase = AssemblyHelpers.GetAssemblyFolder();

            //Create temporary AppDomain with a random name.
            AppDomain tempDomain = AppDomain.CreateDomain("TempDomain" + Guid.NewGuid().ToString(), null, setup);

            //Ask the AppDomain to load this Assembly inside it
            string name = Assembly.GetExecutingAssembly().FullName;
            // Loading this assembly ahead of time lets the helper type be resolved in the new
            // domain from the folder of this library.
            tempDomain.Load(name);

            return tempDomain;
        }

        /// <summary>
        /// Creates a discover in a given AppDomain.
        /// </summary>
        /// <param name="tempDomain">The temporary domain.</param>
        private PluginDiscoverHelper CreateDiscoverInAppDomain(AppDomain tempDomain)
        {
            // The factory and loader are passed as constructor arguments and cross into the new
            // domain, so they must be serializable or marshal-by-reference.
            BindingFlags flags = BindingFlags.CreateInstance | BindingFlags.Instance | BindingFlags.Public;

            ObjectHandle handle = tempDomain.CreateInstance(Assembly.GetExecutingAssembly().FullName,
                            typeof(PluginDiscoverHelper).ToString(),
                            false,
                            flags,
                            null,
                            new object[] { factory, loader },
                            null, null, null);

            // The helper is marshal-by-reference, so this is a proxy and every call on it runs
            // inside the temporary domain.
            var pd = (PluginDiscoverHelper)handle.Unwrap();

            // The handlers are instance methods of this object, which is marshal-by-reference, so
            // helper errors are called back into the calling domain.
            pd.AssemblyLoadError += new PluginDiscoverHelper.LoaderExceptionHandler(discover_AssemblyLoadError);
            pd.TypeLoadError += new PluginDiscoverHelper.LoaderExceptionHandler(discover_TypeLoadError);

            return pd;
        }
    }
}
