// Stand-in: the message viewer is a separate program that is not part of this project. This
// listener hands each message, formatted by MessageServerLayout, to standard error instead.
using System;
using System.IO;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// A listener plug-in that hands each message, formatted by <see cref="MessageServerLayout"/>,
    /// to the message viewer; here it is written to standard error in its place.
    /// </summary>
    public sealed class MessageViewerListener : IListener
    {
        private readonly ILayout m_Layout = new MessageServerLayout();
        private readonly string m_sApplicationName;

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageViewerListener"/> class.
        /// </summary>
        /// <param name="applicationName">The name of the application the messages come from.</param>
        public MessageViewerListener(string applicationName)
        {
            m_sApplicationName = applicationName;
        }

        /// <summary>
        /// Gets the name of the listener.
        /// </summary>
        public string Name
        {
            get { return GetType().FullName; }
        }

        /// <summary>
        /// Writes the application name and the formatted message as one line to standard error.
        /// </summary>
        /// <param name="message">The message to log.</param>
        public void DoLog(IMessageDescriptor message)
        {
            StringWriter writer = new StringWriter();
            m_Layout.Format(writer, message);
            Console.Error.WriteLine(m_sApplicationName + "\t" + writer.ToString());
        }

        /// <summary>
        /// Nothing is held open, so there is nothing to release.
        /// </summary>
        public void Close()
        {
        }
    }
}
