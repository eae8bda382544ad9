using System;
using System.Runtime.Serialization;

using IXVIVEL.ExceptionHandling;

using JetBrains.Annotations;

namespace IXVIVEL.PluginApi
{
    /// <summary>
    /// Thrown when an assembly cannot be loaded during plugin discovery. Marked serializable so it
    /// can cross application domain boundaries.
    /// </summary>
    [Serializable]
    public class DiscoverAssemblyLoadException : IXVIVELException
    {
        private readonly string assemblyName;

        public DiscoverAssemblyLoadException(string message, string assemblyName, Exception inner)
          : base(message, inner)
        {
            this.assemblyName = assemblyName;
        }

        /// <summary>
        /// Deserialization constructor; needed for the exception to be rebuilt after crossing a
        /// domain or remoting boundary.
        /// </summary>
        protected DiscoverAssemblyLoadException([NotNull] SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
            this.assemblyName = info.GetString("AssemblyName");
        }

        /// <summary>
        /// The assembly that failed to load.
        /// </summary>
        public string AssemblyName
        {
            get { return this.assemblyName; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("AssemblyName", this.assemblyName);
        }
    }
}
