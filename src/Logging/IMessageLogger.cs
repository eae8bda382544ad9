using System;
using IXVIVEL.Diagnostics;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// Logs messages by their id.
    /// </summary>
    public interface IMessageLogger
    {
        Level MaximumLevel { get; set; }

        Level MinimumLevel { get; set; }

        /// <summary>
        /// Each overload below has a string-id and an int-id form, except the last, which also
        /// takes the level and message text directly.
        /// </summary>
        void Log(string messageId, params object[] messageArgs);

        void Log(int messageId, params object[] messageArgs);

        void Log(string messageId, string category, params object[] messageArgs);

        void Log(int messageId, string category, params object[] messageArgs);

        /// <summary>
        /// Category, exception and environment come before the message arguments, because the
        /// params array must be last.
        /// </summary>
        void Log(string messageId, string category, Exception exception, params object[] messageArgs);

        void Log(int messageId, string category, Exception exception, params object[] messageArgs);

        void Log(string messageId, Exception exception, params object[] messageArgs);

        void Log(int messageId, Exception exception, params object[] messageArgs);

        void Log(string messageId, Exception exception, IEnvironmentSnapshot environment, params object[] messageArgs);

        void Log(int messageId, Exception exception, IEnvironmentSnapshot environment, params object[] messageArgs);

        void Log(string messageId, Level level, string message, Exception exception, params object[] messageArgs);
    }
}
