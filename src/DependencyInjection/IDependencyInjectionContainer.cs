namespace IXVIVEL.DependencyInjection
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Registers and resolves instances by type and name, and loads configuration files of named
    /// objects.
    /// </summary>
    public interface IDependencyInjectionContainer
    {
        /// <summary>
        /// Gets registered names.
        /// </summary>
        IEnumerable<string> RegisteredNames { get; }

        /// <summary>
        /// Gets registered types.
        /// </summary>
        IEnumerable<Type> RegisteredTypes { get; }

        /// <summary>
        /// Registers the configuration.
        /// </summary>
        void RegisterConfiguration(string configurationResourceUrl);

        /// <summary>
        /// Resolves the instance registered for the type.
        /// </summary>
        TInterface Resolve<TInterface>();

        /// <summary>
        /// Resolves the instance registered for the type under the name.
        /// </summary>
        TInterface Resolve<TInterface>(string name);

        /// <summary>
        /// Is Type registered.
        /// </summary>
        bool IsRegistered<TInterface>();

        /// <summary>
        /// Is Type registered under the name.
        /// </summary>
        bool IsRegistered<TInterface>(string name);

        /// <summary>
        /// Registers instance under the name.
        /// </summary>
        void RegisterInstance<TInterface>(TInterface instance, string name);

        /// <summary>
        /// Registers instance.
        /// </summary>
        void RegisterInstance<TInterface>(TInterface instance);

        /// <summary>
        /// Unregisters instance with specified name and type.
        /// </summary>
        bool Unregister<TInterface>(string name);

        /// <summary>
        /// Unregisters instance with specified type.
        /// </summary>
        bool Unregister<TInterface>();

        /// <summary>
        /// Unregisters all instances.
        /// </summary>
        void UnregisterAll();
    }
}
