namespace IXVIVEL.PluginApi
{
  using JetBrains.Annotations;

  /// <summary>
  /// Creates <see cref="IPlugin"/> instances.
  /// </summary>
  public interface IPluginFactory
  {
    /// <summary>
    /// Creates an instance of <see cref="IPlugin"/>.
    /// </summary>
    /// <returns>Newly created <see cref="IPlugin"/> instance.</returns>
    [NotNull]
    IPlugin Create();
  }
}
