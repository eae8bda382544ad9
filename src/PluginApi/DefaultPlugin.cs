using System;

namespace IXVIVEL.PluginApi
{
    /// <summary>
    /// Represents a generic plugin.
    /// </summary>
    [Serializable]
    public class DefaultPlugin : PluginBase
    {
        /// <summary>
        /// Initializes a new instance of the DefaultPlugin class.
        /// </summary>
        public DefaultPlugin()
            : base()
        { }
    }
}
