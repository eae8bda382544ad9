using System;
using IXVIVEL.Diagnostics;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// A single message for logging.
    /// </summary>
    public interface IMessageDescriptor
    {
        Level Level { get; set; }

        string Message { get; set; }

        string MessageId { get; set; }

        object[] MessageArgs { get; set; }

        string Category { get; set; }

        Exception Exception { get; set; }

        /// <summary>
        /// Settable like every member here, so a snapshot can be attached after the descriptor
        /// exists.
        /// </summary>
        IEnvironmentSnapshot Environment { get; set; }
    }
}
