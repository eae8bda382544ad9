/*
 * Declares a contract that loads an Assembly from its given name.
 */
using System.Reflection;

using JetBrains.Annotations;

namespace IXVIVEL.PluginApi
{
    public interface IAssemblyLoader
    {
        Assembly LoadAssembly([NotNull] string assemblyName);
    }
}
