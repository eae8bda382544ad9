using System;

using JetBrains.Annotations;

namespace IXVIVEL.PluginApi
{
    /// <summary>
    /// This interface should be implemented for every object that holds plugins.
    /// </summary>
    public interface IPluginPoint
    {
      /// <summary>
      /// The domain this plugin point creates its plugin instances in.
      /// </summary>
      [NotNull]
      AppDomain Domain { get; }

      /// <summary>
      /// Discover methods and Add methods both take a source; Add keeps plugins already held, which
      /// the names suggest Discover may not.
      /// </summary>
      void DiscoverPluginsFromFolder([NotNull] string folder);

      void DiscoverPluginsFromAssembly([NotNull] string assemblyName);

      void AddPluginsFromFolder([NotNull] string folder);

      void AddPluginsFromAssembly([NotNull] string assemblyName);
    }
}
