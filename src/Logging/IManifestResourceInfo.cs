using System.Reflection;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// The details of an embedded resource file.
    /// </summary>
    public interface IManifestResourceInfo
    {
        Assembly Assembly { get; }

        string Name { get; }
    }
}
