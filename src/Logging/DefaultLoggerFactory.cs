using System;
using System.Collections.Generic;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// Represents the default logger factory which creates a new instance of the <see cref="DefaultLogger"/>.
    /// </summary>
    internal sealed class DefaultLoggerFactory : ILoggerFactory
    {
        /// <summary>
        /// Loggers are cached per name, so repeated requests for one name share one instance and
        /// its level settings.
        /// </summary>
        private readonly object m_Locker;
        private readonly Dictionary<string, ILogger> loggers = new Dictionary<string, ILogger>();

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultLoggerFactory"/> class.
        /// </summary>
        public DefaultLoggerFactory()
            : base()
        {
            m_Locker = new object();
        }

        /// <summary>
        /// Creates the <see cref="ILogger"/> with specified name.
        /// </summary>
        /// <param name="name">The name of the logger to create.</param>
        /// <returns>
        /// A new instance of the <see cref="ILogger"/>.
        /// </returns>
        public ILogger CreateLogger(string name)
        {
            if (name is null)
            {
                throw new ArgumentNullException("name");
            }

            ILogger ret;
            lock (m_Locker)
            {
                // Names are compared by ordinal, case-sensitive rules of the default dictionary
                // comparer.
                if (!loggers.TryGetValue(name, out ret))
                {
                    ret = new DefaultLogger(name);
                    loggers.Add(name, ret);
                }
            }

            return ret;
        }
    }
}
