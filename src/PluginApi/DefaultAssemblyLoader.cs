using System;
using System.Reflection;

namespace IXVIVEL.PluginApi
{
    /// <summary>
    /// Represents the default AssemblyLoader which loads every assembly from its path.
    /// </summary>
    [Serializable]
    public class DefaultAssemblyLoader : IAssemblyLoader
    {
        /// <summary>
        /// Initializes a new instance of the DefaultAssemblyLoader class.
        /// </summary>
        public DefaultAssemblyLoader()
        { }

        #region IAssemblyLoader Members
        /// <summary>
        /// Loads an assembly based on an assembly name.
        /// </summary>
        /// <param name="assemblyName">Name of the assembly.</param>
        /// <returns><see cref="Assembly"/> object identified by the name.</returns>
        public Assembly LoadAssembly(string assemblyName)
        {
            // LoadFrom loads into the current application domain, and an assembly loaded this way
            // stays there until the domain is unloaded.
            return Assembly.LoadFrom(assemblyName);
        }
        #endregion
    }
}
