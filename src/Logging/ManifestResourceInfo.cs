using System.Reflection;

namespace IXVIVEL.Logging
{
  /// <summary>
  /// Provides the details of an embedded resource file.
  /// </summary>
  public sealed class ManifestResourceInfo : IManifestResourceInfo
  {
    #region Construction

    /// <summary>
    /// Create a new instance of the <see API="T:ManifestResourceInfo"/> class.
    /// </summary>
    /// <param name="assembly">An <see API="T:Assembly">Assembly</see> object.</param>
    /// <param name="name">The name of the manifest resource being requested.</param>
    /// <exception cref="ArgumentException"><pr>assembly</pr> is <see
    /// langword="null"/>.</exception>
    /// <exception cref="ArgumentException"><pr>name</pr> is <see
    /// langword="null"/> or <see cref="string.Empty"/>.</exception>
    public ManifestResourceInfo(Assembly assembly, string name)
    {
      // Both values are required; an empty resource name is rejected as well as null.
      Validator.Validate(assembly, "assembly");
      Validator.Validate(name,     false, "name");

      m_Assembly = assembly;
      m_sName    = name;
    }
    #endregion

    #region Properties

    /// <summary>
    /// Gets the <see API="T:Assembly"/> object.
    /// </summary>
    /// <value>An <see API="T:Assembly"/> object.</value>
    public Assembly Assembly
    {
      // The assembly and name never change after construction.
      get
      {
        return m_Assembly;
      }
    }

    /// <summary>
    /// Gets the name of the manifest resource being requested.
    /// </summary>
    /// <value>The name of the manifest resource being requested.</value>
    public string Name
    {
      get
      {
        return m_sName;
      }
    }
    #endregion

    #region Member Data

    private Assembly m_Assembly;
    private string   m_sName;
    #endregion
  }
}
