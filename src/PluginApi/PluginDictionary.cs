using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IXVIVEL.PluginApi
{
    /// <summary>
    /// Represents a collection of IPlugin.
    /// </summary>
    [Serializable]
    public class PluginDictionary : Dictionary<String, IPlugin>, IPluginDictionary, IDictionary<String, IPlugin>
    {
        /// <summary>
        /// Initializes a new instance of the PluginDictionary class.
        /// </summary>
        public PluginDictionary() : base() { }

        /// <summary>
        /// Initializes a new instance of the PluginDictionary class with the specified dictionary.
        /// </summary>
        /// <param name="dictionary">Dictionary of names and plugins to load.</param>
        public PluginDictionary(IPluginDictionary dictionary) : base(dictionary) { }

        /// <summary>
        /// Initializes a new instance of the PluginDictionary class with the specified capacity.
        /// </summary>
        /// <param name="capacity">Capacity of the plugin dictionary.</param>
        public PluginDictionary(int capacity) : base(capacity) { }

        /// <summary>
        /// Initializes a new instance of the PluginDictionary class with the specified serialization and context information.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Serialization context.</param>
        protected PluginDictionary(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
