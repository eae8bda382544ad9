using System;
using System.Collections.Generic;
using System.Reflection;


namespace IXVIVEL.PluginApi
{
    /// <summary>
    /// Represents a base implementation of a plugin.
    /// </summary>
    [Serializable]
    public abstract class PluginBase : IPlugin
    {
        /// <summary>
        /// These caches are static and per application domain, keyed by assembly path plus type
        /// name and by assembly path, so two types with the same full name in different assemblies
        /// get separate cached entries.
        /// </summary>
        private static readonly Dictionary<String, Type> _underlyingTypes = new Dictionary<string, Type>();
        private static readonly Dictionary<string, Assembly> _namedAssemblies = new Dictionary<string, Assembly>();

        /// <summary>
        /// Initializes a new instance of the PluginBase class.
        /// </summary>
        protected PluginBase()
        { }

        #region IPlugin Members
        /// <summary>
        /// Gets the name of a plugin. Normally the same as the fully qualified class name.
        /// </summary>
        public string Name
        {
            get { return name; }
            protected set { name = value; }
        }

        /// <summary>
        /// Gets the version of the plugin.
        /// </summary>
        public IPluginVersion Version
        {
            get { return version; }
        }

        /// <summary>
        /// Gets the type of implementation of a plugin.
        /// </summary>
        public string TypeName
        {
            get { return typeName; }
            protected set { typeName = value; }
        }

        /// <summary>
        /// Gets the name of the assembly where implementation of the plugin is located.
        /// </summary>
        public string AssemblyName
        {
            get { return assemblyName; }
            protected set { assemblyName = value; }
        }

        /// <summary>
        /// Gets a value indicating if needed the plug in will be marshaled by reference.
        /// </summary>
        public bool IsMarshalByRef
        {
            get { return isMarshalByRef; }
            protected set { isMarshalByRef = value; }
        }

        /// <summary>
        /// Creates an object based on the type of the current object. The object can
        /// be a MarshalByRefObject like a form, an interface pointer, a wrapper class,
        /// an object reference and so on.
        /// </summary>
        public virtual object CreateInstance()
        {
            Type type = GetUnderlyingType();
            if (type == null) return null;
            return Activator.CreateInstance(type);
        }

        /// <summary>
        /// Creates an object based on the type of the current object and the given constructor parameters. The object can 
        /// be a MarshalByRefObject like a form, an interface pointer, a wrapper class,
        /// an object reference and so on.
        /// </summary>
        public virtual object CreateInstance(params object[] constructorParameters)
        {
            Type type = GetUnderlyingType();
            if (type == null) return null;
            return Activator.CreateInstance(type, constructorParameters);
        }

        /// <summary>
        /// Creates an object based on the type of the current object on the given appdomain. The object can
        /// be a MarshalByRefObject like a form, an interface pointer, a wrapper class,
        /// an object reference and so on.
        /// </summary>
        /// <param name="domain">AppDomain where the object will be created.</param>
        public virtual object CreateInstance(AppDomain domain)
        {
            // A null parameter array selects the parameterless constructor in the target domain.
            return this.CreateInstance(domain, null);
        }

        /// <summary>
        /// Creates an object based on the type of the current object on the given appdomain. The object can
        /// be a MarshalByRefObject like a form, an interface pointer, a wrapper class,
        /// an object reference and so on.
        /// </summary>
        /// <param name="domain">AppDomain where the object will be created.</param>
        /// <param name="constructorParameters">Parameters needed to call a parameterized constructor.</param>
        public virtual object CreateInstance(AppDomain domain, params object[] constructorParameters)
        {
            if (domain == null)
                throw new ArgumentNullException("domain");

            // An empty assembly or type name means no type was set, so there is nothing to create
            // and null is returned.
            if (assemblyName.Length == 0 || typeName.Length == 0) return null;
            // The type is loaded from its assembly path inside the given domain and the unwrapped
            // result is handed back; without marshal-by-reference the object is copied across the
            // domain boundary.
            return domain.CreateInstanceFromAndUnwrap(
                assemblyName,
                typeName,
                false,
                BindingFlags.Default,
                null,
                constructorParameters,
                null,
                null,
                null
                );
        }

        /// <summary>
        /// Returns the underlying type represented by the current IPlugin.
        /// </summary>
        public virtual Type GetUnderlyingType()
        {
            // An empty name means SetUnderlyingType was called with null or never called, so there
            // is no type to return.
            if (assemblyName.Length == 0 || typeName.Length == 0) return null;

            // The assembly is loaded at most once per path in this domain and reused afterwards.
            Assembly a = _namedAssemblies.ContainsKey(assemblyName)
                           ? _namedAssemblies[assemblyName]
                           : _namedAssemblies[assemblyName] = Assembly.LoadFrom(assemblyName);

            // A null lookup result is cached as well, so a later call returns null without looking
            // again.
            string typeKey = assemblyName + "|" + typeName;
            return _underlyingTypes.ContainsKey(typeKey)
                    ? _underlyingTypes[typeKey]
                    : _underlyingTypes[typeKey] = a.GetType(typeName);
        }

        /// <summary>
        /// Sets the type to be represented be the IPlugin.
        /// </summary>
        /// <param name="type">Type represented by the IPlugin</param>
        /// <returns>false if type is incompatible with the plugin, otherwise true.</returns>
        /// <remarks>The type must be compatible with the IPlugin version in which the
        /// object was originally serialized.</remarks>
        public virtual bool SetUnderlyingType(Type type)
        {
            // Name and TypeName are both set to the full type name, and the dictionary is keyed on
            // that name.
            if (type != null)
            {
                this.Name = type.FullName;
                this.TypeName = type.FullName;
                // The stored path is what CreateInstanceFromAndUnwrap and Assembly.LoadFrom use
                // later on.
                this.AssemblyName = type.Assembly.Location;
                this.IsMarshalByRef = type.IsMarshalByRef;

                Version v = type.Assembly.GetName().Version;
                if (v != null)
                {
                    version.Major = v.Major;
                    version.Minor = v.Minor;
                    version.Revision = v.Revision;
                    version.Build = v.Build;
                }
            }
            else
            {
                this.name = "";
                this.typeName = "";
                this.assemblyName = "";
                this.version.VersionString = "0.0.0.0";
            }

            // The result is always true, so callers never see a type rejected here.
            return true;
        }
        #endregion

        private string name = "";
        private string typeName = "";
        private string assemblyName = "";
        private IPluginVersion version = new PluginVersion();
        private bool isMarshalByRef = false;
    }
}
