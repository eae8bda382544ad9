namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Interface that exposes settings collection members.
    /// </summary>
    /// <typeparam name="T">The type of setting the settings collection contains</typeparam>
    public interface ISettingsCollection<T> : ISimpleCollection<T>, IConfigurationCollection 
        where T : ISettingBase
    {
        /// <summary>
        /// Gets the setting value constraints for the given setting name.
        /// </summary>
        /// <param name="settingName">The setting name.</param>
        /// <returns>The setting value constraints.</returns>
        IValueCoreConstraintsCollection GetValueConstraints(string settingName);

        /// <summary>
        /// Gets the setting for the given setting name.
        /// </summary>
        /// <param name="settingName">The setting name.</param>
        /// <returns>The setting.</returns>
        T this[string settingName] { get; }

        /// <summary>
        /// Gets or sets the name of the settings hierarchy.
        /// </summary>
        string GroupName { get; set; }

        /// <summary>
        /// Gets the descriptions.
        /// </summary>
        IDescriptionCollection Descriptions { get; }

        /// <summary>
        /// Gets the setting collections
        /// </summary>
        ISimpleCollection<ISettingsCollection<T>> SettingCollections { get; }
    }
}
