using System;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// Thrown when a message is logged through the <see cref="StandardLogger"/> before it has
    /// been initialised.
    /// </summary>
    [Serializable]
    public class StandardLoggerNotInitializedException : InvalidOperationException
    {
        public StandardLoggerNotInitializedException()
            : base("The StandardLogger has not been initialised.")
        {
        }
    }
}
