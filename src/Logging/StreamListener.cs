using System.IO;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// A listener plug-in that writes the layout's header, each message formatted by the layout,
    /// and on close the layout's footer, to a file.
    /// </summary>
    public sealed class StreamListener : IListener
    {
        private readonly ILayout m_Layout;
        private readonly StreamWriter m_Writer;

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamListener"/> class.
        /// </summary>
        /// <param name="filePath">The file to write; its folder is created when missing.</param>
        /// <param name="layout">The layout that formats the messages.</param>
        /// <param name="applicationName">The name of the application.</param>
        public StreamListener(string filePath, ILayout layout, string applicationName)
        {
            m_Layout = layout;
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            m_Writer = new StreamWriter(filePath);
            // Each message reaches the file as it is logged.
            m_Writer.AutoFlush = true;
            m_Writer.Write(m_Layout.Header);
        }

        /// <summary>
        /// Gets the name of the listener.
        /// </summary>
        public string Name
        {
            get { return GetType().FullName; }
        }

        /// <summary>
        /// Writes the message, formatted by the layout, to the file.
        /// </summary>
        /// <param name="message">The message to log.</param>
        public void DoLog(IMessageDescriptor message)
        {
            m_Layout.Format(m_Writer, message);
        }

        /// <summary>
        /// Writes the layout's footer and closes the file.
        /// </summary>
        public void Close()
        {
            m_Writer.Write(m_Layout.Footer);
            m_Writer.Close();
        }
    }
}
