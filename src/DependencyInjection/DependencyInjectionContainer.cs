namespace IXVIVEL.DependencyInjection
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    using Spring.Context;
    using Spring.Context.Support;

    /// <summary>
    /// Dependency Injection uses to enable dependency injection at run time.
    /// </summary>
    public sealed class DependencyInjectionContainer : IDependencyInjectionContainer
    {
        /// <summary>
        /// The registered instances dictionary.
        /// </summary>
        private readonly IDictionary<RegisteredInstanceTypes, object> RegisteredInstancesDictionary;

        /// <summary>
        /// The spring context.
        /// </summary>
        private IApplicationContext SpringContext;

        /// <summary>
        /// The _context list.
        /// </summary>
        private List<IApplicationContext> _ContextList;

        /// <summary>
        /// The padlock.
        /// </summary>
        private static readonly object padlock = new object();

        /// <summary>
        /// The instance.
        /// </summary>
        private static DependencyInjectionContainer instance;

        /// <summary>
        /// Initializes a new instance of the <see cref="DependencyInjectionContainer"/> class.
        /// </summary>
        private DependencyInjectionContainer()
        {
            // Keys compare by name and type together, so one type can hold a "Default" entry and
            // any number of named entries side by side.
            this.RegisteredInstancesDictionary = new Dictionary<RegisteredInstanceTypes, object>();

            try
            {
                Debug.WriteLine("DependencyInjectionContainer::ctor() Spring.GetContext Begin");

                // If no Spring context can be built from the application configuration, the
                // container still works, with only its own registrations.
                this.SpringContext = ContextRegistry.GetContext();

                Debug.WriteLine("DependencyInjectionContainer::ctor() Spring.GetContext End");
            }
            catch (ApplicationContextException)
            {
                this.SpringContext = null;
            }

            this._ContextList = new List<IApplicationContext>();

            // Only a context that was actually loaded goes into the list, so every context lookup
            // below skips a missing Spring configuration.
            if (this.SpringContext != null)
            {
                this._ContextList.Add(this.SpringContext);
            }
        }

        /// <summary>
        /// Singleton Instance
        /// </summary>
        public static DependencyInjectionContainer Instance
        {
            get
            {
                lock (padlock)
                {
                    // The lock makes sure concurrent first callers build only one container; later
                    // calls take the same lock just to read the field.
                    return instance ?? (instance = new DependencyInjectionContainer());
                }
            }
        }

        /// <summary>
        /// Registers the configuration.
        /// </summary>
        /// <param name="configurationResourceUrl">
        /// The configuration resource URL.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// thrown if any of provided params is null or empty.
        /// </exception>
        public void RegisterConfiguration(string configurationResourceUrl)
        {
            // An empty string is rejected the same way as null.
            if (string.IsNullOrEmpty(configurationResourceUrl)) throw new ArgumentNullException("configurationResourceUrl");

            IApplicationContext applicationContext = null;
            // The first configuration becomes SpringContext, which every lookup checks before
            // consulting the context list.
            if (this.SpringContext == null)
            {
                applicationContext = new XmlApplicationContext(configurationResourceUrl);

                this.SpringContext = applicationContext;
            }
            else
            {
                string key;
                do
                {
                    // Generates GUID keys until one is not registered with ContextRegistry.
                    key = Guid.NewGuid().ToString();
                } while (ContextRegistry.IsContextRegistered(key));

                applicationContext = new XmlApplicationContext(configurationResourceUrl);
            }

            // Every loaded context is appended, and lookups search them in this order, so the
            // earliest context holding a name wins.
            this._ContextList.Add(applicationContext);
        }

        /// <summary>
        /// Resolves dependencies.
        /// </summary>
        /// <typeparam name="TInterface">
        /// generic type
        /// </typeparam>
        /// <returns>
        /// resolved instance
        /// </returns>
        /// <exception cref="InstanceTypeNotRegisteredException">
        /// thrown if provided instance type is not registered
        /// </exception>
        public TInterface Resolve<TInterface>()
        {
            // Type-only lookups use the "Default" name and never fall back to the Spring contexts.
            var instanceTypes = new RegisteredInstanceTypes(typeof(TInterface));
            // Only instances registered here through RegisterInstance are found by this overload.
            if (this.RegisteredInstancesDictionary.ContainsKey(instanceTypes))
            {
                return (TInterface)this.RegisteredInstancesDictionary[instanceTypes];
            }

            throw new InstanceTypeNotRegisteredException(typeof(TInterface).ToString());
        }

        /// <summary>
        /// Resolves dependencies.
        /// </summary>
        /// <typeparam name="TInterface">
        /// generic type
        /// </typeparam>
        /// <param name="name">
        /// instance name
        /// </param>
        /// <returns>
        /// resolved instance
        ///  </returns>
        /// <exception cref="InstanceTypeNotRegisteredException">
        /// thrown if provided instance type is not registered
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// thrown if any of provided params is null or empty.
        /// </exception>
        public TInterface Resolve<TInterface>(string name)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentNullException("name");

            var instanceTypes = new RegisteredInstanceTypes(name, typeof(TInterface));

            var registeredInstance = default(TInterface);
            lock (this.RegisteredInstancesDictionary)
            {
                if (!this.RegisteredInstancesDictionary.ContainsKey(instanceTypes))
                {
                    bool throwException = true;

                    if (this.SpringContext != null)
                    {
                        // Spring is consulted only when this container has no entry for the name and
                        // type.
                        if (this.IfSpringContextContains(name))
                        {
                            foreach (IApplicationContext Context in this._ContextList)
                            {
                                if (Context.ContainsObject(name))
                                {
                                    // The object is cast to TInterface, so a context object of another
                                    // type throws InvalidCastException.
                                    registeredInstance = (TInterface)Context.GetObject(name);
                                    break;
                                }
                            }

                            // The object found is cached, so later calls return it without asking
                            // Spring again.
                            this.RegisteredInstancesDictionary.Add(instanceTypes, registeredInstance);

                            throwException = false;
                        }
                    }

                    if (throwException) throw new InstanceTypeNotRegisteredException(name);
                }
                else
                {
                    registeredInstance = (TInterface)this.RegisteredInstancesDictionary[instanceTypes];
                }
            }

            return registeredInstance;
        }

        /// <summary>
        /// Is Type registered.
        /// </summary>
        /// <typeparam name="TInterface">
        /// generic type
        /// </typeparam>
        /// <returns>
        /// is registered
        /// </returns>
        public bool IsRegistered<TInterface>()
        {
            // Only this container's own "Default" entries are checked here, never the Spring
            // contexts.
            return this.RegisteredInstancesDictionary.ContainsKey(new RegisteredInstanceTypes(typeof(TInterface)));
        }

        /// <summary>
        /// Is Type registered.
        /// </summary>
        /// <typeparam name="TInterface">
        /// generic type
        /// </typeparam>
        /// <param name="name">
        /// instance name
        /// </param>
        /// <returns>
        /// is registered
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// thrown if provided param is null or empty.
        /// </exception>
        public bool IsRegistered<TInterface>(string name)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentNullException("name");

            bool isRegistered = this.RegisteredInstancesDictionary.ContainsKey(new RegisteredInstanceTypes(name, typeof(TInterface)));

            if (!isRegistered)
            {
                if (this.SpringContext != null)
                {
                    // The Spring check matches on name alone, so this can return true even when
                    // that object is not of type TInterface.
                    isRegistered = this.IfSpringContextContains(name);
                }
            }

            return isRegistered;
        }

        /// <summary>
        /// Registers instance.
        /// </summary>
        /// <typeparam name="TInterface">
        /// generic type
        /// </typeparam>
        /// <param name="instance">
        /// instance to register
        /// </param>
        /// <param name="name">
        /// name of instance
        /// </param>
        public void RegisterInstance<TInterface>(TInterface instance, string name)
        {
            // A null or empty name throws ArgumentNullException from the key constructor.
            var key = new RegisteredInstanceTypes(name, typeof(TInterface));
            // Throws ArgumentException if the name and type are already registered, or if a Spring
            // context defines the same name.
            this.InternalRegisterInstance(key, instance);
        }

        /// <summary>
        /// Registers instance.
        /// </summary>
        /// <typeparam name="TInterface">
        /// generic type
        /// </typeparam>
        /// <param name="instance">
        /// instance to register
        /// </param>
        public void RegisterInstance<TInterface>(TInterface instance)
        {
            // Stored under the name "Default", so a Spring object named "Default" blocks this
            // registration.
            var key = new RegisteredInstanceTypes(typeof(TInterface));
            this.InternalRegisterInstance(key, instance);
        }

        /// <summary>
        /// Unregisters instance with specified name and type.
        /// </summary>
        /// <typeparam name="TInterface">
        /// interface type
        /// </typeparam>
        /// <param name="name">
        /// instance name
        /// </param>
        /// <returns>
        /// true if instance is removed otherwise returns false
        /// </returns>
        public bool Unregister<TInterface>(string name)
        {
            // Removes only this container's own entry; objects defined in a Spring context stay in
            // place.
            var key = new RegisteredInstanceTypes(name, typeof(TInterface));
            return this.InternalUnregister(key);
        }

        /// <summary>
        /// Unregisters instance with specified type.
        /// </summary>
        /// <typeparam name="TInterface">
        /// interface type
        /// </typeparam>
        /// <returns>
        /// true if instance is removed otherwise returns false
        /// </returns>
        public bool Unregister<TInterface>()
        {
            var key = new RegisteredInstanceTypes(typeof(TInterface));
            return this.InternalUnregister(key);
        }

        /// <summary>
        /// Gets registered names.
        /// </summary>
        public IEnumerable<string> RegisteredNames
        {
            get
            {
                var listOfRegisteredNames = new List<string>();

                if (this.SpringContext != null)
                {
                    foreach (IApplicationContext Context in this._ContextList)
                    {
                        listOfRegisteredNames.AddRange(Context.GetObjectDefinitionNames());
                    }
                }

                // A name registered under several types shows up once for each type unless Union
                // runs below.
                var returnValue = this.RegisteredInstancesDictionary.Keys.Select(p => p.InstanceName);

                // Union drops duplicate names only when at least one context name was found.
                return listOfRegisteredNames.Count == 0 ? returnValue : returnValue.Union(listOfRegisteredNames);
            }
        }

        /// <summary>
        /// Gets registered types.
        /// </summary>
        public IEnumerable<Type> RegisteredTypes
        {
            get
            {
                var listOfRegisteredTypes = new List<Type>();

                if (this.SpringContext != null)
                {
                    foreach (IApplicationContext Context in this._ContextList)
                    {
                        // Each definition name is turned into the type of that object in the
                        // context.
                        listOfRegisteredTypes.AddRange(Context.GetObjectDefinitionNames().Select(ObjectName => Context.GetType(ObjectName)));
                    }
                }

                var returnValue = this.RegisteredInstancesDictionary.Keys.Select(p => p.InstanceType);

                // Union always runs here, so a type appears at most once.
                return returnValue.Union(listOfRegisteredTypes);
            }
        }

        /// <summary>
        /// Unregisters all instances.
        /// </summary>
        public void UnregisterAll()
        {
            // Removes every entry, including instances cached from Spring by Resolve.
            this.RegisteredInstancesDictionary.Clear();
            // Contexts added through RegisterConfiguration are dropped; only SpringContext is
            // kept.
            this._ContextList.Clear();
            if (this.SpringContext != null)
            {
                this._ContextList.Add(this.SpringContext);
            }
        }

        /// <summary>
        /// If spring context contains.
        /// </summary>
        /// <param name="name">
        /// instance name
        /// </param>
        /// <returns>
        /// spring context contains
        /// </returns>
        private bool IfSpringContextContains(string name)
        {
            // Returns true as soon as any context in the list defines the name.
            bool springContextContains = false;

            foreach (IApplicationContext Context in this._ContextList)
            {
                if (Context.ContainsObject(name))
                {
                    springContextContains = true;
                    break;
                }
            }

            return springContextContains;
        }

        /// <summary>
        /// Internal instance registration.
        /// </summary>
        /// <param name="key">
        /// instance key
        /// </param>
        /// <param name="instance">
        /// instance value
        /// </param>
        /// <exception cref="ArgumentException">
        /// thrown if provided instance name key is already registered
        /// </exception>
        private void InternalRegisterInstance(RegisteredInstanceTypes key, object instance)
        {
            if (this.SpringContext != null)
            {
                // The names of Spring objects are reserved for every type and cannot be reused for
                // an instance here.
                if (this.IfSpringContextContains(key.InstanceName)) throw new ArgumentException(key.InstanceName);
            }

            // Dictionary.Add throws ArgumentException on a duplicate name and type instead of
            // replacing the entry.
            this.RegisteredInstancesDictionary.Add(key, instance);
        }

        /// <summary>
        /// Internal instance unregistration.
        /// </summary>
        /// <param name="key">
        /// instance key
        /// </param>
        /// <returns>
        /// returns true if instance is removed otherwise returns false
        /// </returns>
        private bool InternalUnregister(RegisteredInstanceTypes key)
        {
            // Returns false, without throwing, when the key is not registered.
            return this.RegisteredInstancesDictionary.Remove(key);
        }
    }
}
