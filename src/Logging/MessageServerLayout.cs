using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// Represents the layout implemented for log files.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class MessageServerLayout : LayoutBase
    {
        /// <summary>
        /// The formatting implementation.
        /// </summary>
        /// <param name="writer">The <see cref="TextWriter" />.</param>
        /// <param name="message">The message to format.</param>
        protected override void FormatImplementation(TextWriter writer, IMessageDescriptor message)
        {
            // Unlike the default layout there is no level column, no trailing tab and no line
            // break, so successive messages run together unless the writer adds separators.
            writer.Write(message.MessageId);
            writer.Write('\t');
			if (message.MessageArgs != null)
				writer.Write(string.Format(CultureInfo.CurrentCulture, message.Message, message.MessageArgs));
			else
				writer.Write(message.Message);
            writer.Write('\t');
            if(message.Exception != null)
				writer.Write(GetExceptionDetails(message.Exception));
        }
    }
}
