namespace IXVIVEL.PluginApi
{
    /// <summary>
    /// The version number of a plugin.
    /// </summary>
    public interface IPluginVersion
    {
        /// <summary>
        /// The version in a "major.minor.build.revision" representation.
        /// </summary>
        string VersionString { get; set; }

        int Major { get; set; }

        int Minor { get; set; }

        int Build { get; set; }

        int Revision { get; set; }
    }
}
