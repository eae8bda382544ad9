using System;
using System.IO;
using System.Runtime.InteropServices;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// Represents the layout implemented for log files.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public abstract class LayoutBase : ILayout
    {
        /// <summary>
        /// One lock serialises header, footer and formatting, so one layout instance can be shared
        /// by several listeners.
        /// </summary>
        private object m_Locker;
        private string m_sHeader;
        private string m_sFooter;

        /// <summary>
        /// Initializes a new instance of the <see cref="LayoutBase"/> class.
        /// </summary>
        protected LayoutBase()
            : base()
        {
            m_Locker = new object();
            m_sHeader = string.Empty;
            m_sFooter = string.Empty;
        }

        /// <summary>
        /// The formatting implementation.
        /// </summary>
        /// <param name="writer">The <see cref="TextWriter" />.</param>
        /// <param name="message">The message to format.</param>
        protected abstract void FormatImplementation(TextWriter writer, IMessageDescriptor message);

        /// <summary>
        /// Gets the details of the specified <see cref="Exception" />.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <returns>Exception details as a string.</returns>
        protected static string GetExceptionDetails(Exception exception)
        {
            // The exception's ToString output is used, which includes the type, message, inner
            // exceptions and stack trace.
            ApiValidator.Validate(exception, "exception");
            return exception.ToString();
        }

        /// <summary>
        /// Gets or sets the header of the <see cref="ILayout"/>.
        /// </summary>
        public string Header
        {
            get
            {
                lock (m_Locker)
                {
                    return m_sHeader;
                }
            }
            set
            {
                lock (m_Locker)
                {
                    // An empty string is allowed but null is not, so the header is never null.
                    ApiValidator.Validate(value, true, "value");
                    m_sHeader = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the footer of the <see cref="ILayout"/>.
        /// </summary>
        public string Footer
        {
            get
            {
                lock (m_Locker)
                {
                    return m_sFooter;
                }
            }
            set
            {
                lock (m_Locker)
                {
                    ApiValidator.Validate(value, true, "value");
                    m_sFooter = value;
                }
            }
        }

        /// <summary>
        /// Formats the specified writer.
        /// </summary>
        /// <param name="writer">The <see cref="TextWriter" />.</param>
        /// <param name="message">The message to format.</param>
        public void Format(TextWriter writer, IMessageDescriptor message)
        {
            // Formatting runs under the lock because derived layouts might keep state between
            // calls.
            lock (m_Locker)
            {
                ApiValidator.Validate(writer, "writer");
                ApiValidator.Validate(message, "message");
                FormatImplementation(writer, message);
            }
        }
    }
}
