using System;
using System.Collections;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// Logs messages to its registered listeners.
    /// </summary>
    public interface ILogger
    {
        string Name { get; }

        Level MinimumLevel { get; set; }

        Level MaximumLevel { get; set; }

        IMessageDescriptor CreateMessageDescriptor();

        /// <summary>
        /// Builds and fills a descriptor in one call; CreateMessageDescriptor returns one to be
        /// filled through its setters.
        /// </summary>
        IMessageDescriptor CreateMessageDescriptorWithValues(string messageId, Level level, string message, object[] messageArgs, Exception exception);

        void Log(IMessageDescriptor message);

        void RegisterListener(IListener listener);

        void UnregisterListener(string name);

        IList GetRegisteredListeners();
    }
}
