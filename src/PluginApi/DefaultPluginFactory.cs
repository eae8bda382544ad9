using System;

namespace IXVIVEL.PluginApi
{
    /// <summary>
    /// Represents the default factory for creating IPlugin objects.
    /// </summary>
    [Serializable]
    public class DefaultPluginFactory : IPluginFactory
    {
        /// <summary>
        /// Initializes a new instance of the DefaultPluginFactory class.
        /// </summary>
        public DefaultPluginFactory()
        {
        }

        #region IPluginFactory Members

        /// <summary>
        /// Creates an empty IPlugin object.
        /// </summary>
        /// <returns>IPlugin which can hold any kind of plugin.</returns>
        public virtual IPlugin Create()
        {
            // Each call returns a fresh, empty plugin that has to be filled through
            // SetUnderlyingType before it describes any type.
            return new DefaultPlugin();
        }

        #endregion
    }
}
