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
    public sealed class DefaultLayout : LayoutBase
    {
        /// <summary>
        /// The formatting implementation.
        /// </summary>
        /// <param name="writer">The <see cref="TextWriter" />.</param>
        /// <param name="message">The message to format.</param>
        protected override void FormatImplementation(TextWriter writer, IMessageDescriptor message)
        {
            // Columns are tab separated: level, id, text, exception details, then a trailing tab
            // before the line break.
            writer.Write(message.Level.DisplayName);
            writer.Write('\t');
            writer.Write(message.MessageId);
            writer.Write('\t');
            // Message is used as a composite format string only when arguments are given, so
            // braces in a plain message are written literally.
            if (message.MessageArgs != null)
                writer.Write(string.Format(CultureInfo.CurrentCulture, message.Message, message.MessageArgs));
            else
                writer.Write(message.Message);
            writer.Write('\t');
            // A missing exception still leaves an empty column, keeping the column count fixed.
            if(message.Exception != null)
				writer.Write(GetExceptionDetails(message.Exception));
            writer.Write('\t');
            writer.WriteLine();
        }
    }
}
