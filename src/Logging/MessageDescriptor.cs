using System;
using IXVIVEL.Diagnostics;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// Represents a single message for logging.
    /// </summary>
    [Serializable]
    public sealed class MessageDescriptor : IMessageDescriptor
    {
        /// <summary>
        /// Gets or sets the level of the message.
        /// </summary>
        /// <value>The level.</value>
        public Level Level { get; set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the message identifier.
        /// </summary>
        /// <value>The message id.</value>
        public string MessageId { get; set; }

        /// <summary>
        /// Gets or sets the message arguments.
        /// </summary>
        /// <value>The message arguments.</value>
        public object[] MessageArgs { get; set; }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>The category.</value>
        public string Category { get; set; }

        /// <summary>
        /// Gets or sets the exception.
        /// </summary>
        /// <value>The exception.</value>
        public Exception Exception { get; set; }

        /// <summary>
        /// Gets or sets the environment information to log.
        /// </summary>
        /// <value>The environment information to log.</value>
        public IEnvironmentSnapshot Environment { get; set; }
    }
}
