using System;

namespace IXVIVEL.PluginApi
{
  using JetBrains.Annotations;
  
  /// <summary>
  /// Searches and loads all <see cref="IPlugin"/> objects in a given folder.
  /// </summary>
  public interface IPluginDiscover
  {
    /// <summary>
    /// When false, assembly load failures are reported through AssemblyLoadError instead of being
    /// thrown.
    /// </summary>
    bool ThrowAssemblyExceptions { get; set; }

    /// <summary>
    /// When false, type load failures are reported through TypeLoadError instead of being thrown.
    /// </summary>
    bool ThrowTypeExceptions { get; set; }

    /// <summary>
    /// Used to create each IPlugin record as plugins are found.
    /// </summary>
    [NotNull]
    IPluginFactory PluginFactory { get; set; }

    [NotNull]
    IAssemblyLoader AssemblyLoader { get; set; }

    /// <summary>
    /// Raised for each assembly that fails to load; handlers may cancel the assembly or the whole
    /// search.
    /// </summary>
    event EventHandler<LoaderExceptionCachedEventArgs> AssemblyLoadError;

    /// <summary>
    /// Raised for each type that fails to load, with the same cancel options.
    /// </summary>
    event EventHandler<LoaderExceptionCachedEventArgs> TypeLoadError;

    /// <summary>
    /// Searches all <see cref="IPlugin"/> objects in a given folder.
    /// </summary>
    /// <param name="interfaces">
    ///  An array of fully-qualified interface names to search for in plugin assemblies.
    /// </param>
    /// <param name="folder">Folder to search plugins in.</param>
    /// <param name="filter"> string representing a filter on plugin assemblies
    /// </param>
    /// <returns>The found plugins.</returns>
    [NotNull]
    IPluginDictionary GetPluginsFromFolder([CanBeNull] string[] interfaces, [NotNull] string folder, [CanBeNull] string filter);

    /// <summary>
    /// Searches all <see cref="IPlugin"/> objects in a given folder, without filter.
    /// </summary>
    /// <param name="interfaces">An array of fully-qualified interface names to search for in plugin assemblies.</param>
    /// <param name="folder">Folder to search plugins in.</param>
    /// <returns>The found plugins.</returns>
    [NotNull]
    IPluginDictionary GetPluginsFromFolder([CanBeNull] string[] interfaces, [NotNull] string folder);

    /// <summary>
    /// Searches all <see cref="IPlugin"/> objects in a assembly.
    /// </summary>
    /// <param name="interfaces">An array of fully-qualified interface names to search for in plugin assemblies.</param>
    /// <param name="assemblyName">Assembly to search plugins in.</param>
    /// <returns>The found plugins.</returns>
    [NotNull]
    IPluginDictionary GetPluginsFromAssembly([CanBeNull] string[] interfaces, [NotNull] string assemblyName);
  }
}
