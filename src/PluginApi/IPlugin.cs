/*
 * Declares a plugin description (name, version, source assembly and a marshal-by-ref flag) plus
 * creation overloads, with or without a target AppDomain and constructor arguments.
 */
using System;

namespace IXVIVEL.PluginApi
{
  using JetBrains.Annotations;

  /// <summary>
  /// Keeps all plugin information and allows creating instances.
  /// </summary>
  public interface IPlugin
  {
    [NotNull]
    string Name { get; }

    [NotNull]
    IPluginVersion Version { get; }

    [NotNull]
    string AssemblyName { get; }

    bool IsMarshalByRef { get; }

    [NotNull]
    object CreateInstance();

    [NotNull]
    object CreateInstance(params object[] constructorParameters);

    [NotNull]
    object CreateInstance(AppDomain domain);

    [NotNull]
    object CreateInstance(AppDomain domain, params object[] constructorParameters);

    /// <summary>
    /// Marked CanBeNull, so callers must handle a missing type.
    /// </summary>
    [CanBeNull]
    Type GetUnderlyingType();

    bool SetUnderlyingType([NotNull] Type type);
  }
}
