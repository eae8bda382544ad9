using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// Represents the layout implemented for log files.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class MsgMLLayout : LayoutBase
    {
        /// <summary>
        /// The formatting implementation.
        /// </summary>
        /// <param name="writer">The <see cref="TextWriter" />.</param>
        /// <param name="message">The message to format.</param>
        protected override void FormatImplementation(TextWriter writer, IMessageDescriptor message)
        {
            // The message is rendered into a separate buffer first, so an XML error leaves the
            // output writer untouched.
            XmlWriter xmlWriter;                    // XML writer
            StringBuilder stringBuilder;			// the string builder to build only the message text
            StringBuilder messageWithDebugDetails;  // the string builder to build message with debugging details

            stringBuilder = new StringBuilder();
            messageWithDebugDetails = new StringBuilder();

            // create the message text
            if (message.MessageArgs != null)
                stringBuilder.AppendFormat(CultureInfo.CurrentCulture, message.Message, message.MessageArgs);
            else
                stringBuilder.Append(message.Message);
            if (message.Exception != null)
            {
                string strMessage = stringBuilder.ToString();
                // The separator goes in only when there is text before it, so an exception-only
                // message does not begin with a blank line.
                if (strMessage?.Length > 0)
                    stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append(GetExceptionDetails(message.Exception));
            }

            // create XML output
            xmlWriter = CreateXmlWriter(messageWithDebugDetails);
            xmlWriter.WriteStartElement("Msg");
            xmlWriter.WriteAttributeString("number", message.MessageId);
            // Only the time of day is written, formatted in the current culture; the date part is
            // dropped.
            xmlWriter.WriteElementString("TimeStamp", message.Environment.Date.ToLongTimeString());
            xmlWriter.WriteElementString("Level", message.Level.DisplayName);
            // The XML writer would throw on characters not allowed in XML, so they are replaced
            // before writing.
            xmlWriter.WriteElementString("Text", GetValidXmlText(stringBuilder.ToString()));
            xmlWriter.WriteEndElement();
            // Closing flushes the writer into the buffer; reading the buffer before this could
            // give partial output.
            xmlWriter.Close();

            // write to output writer
            writer.WriteLine(messageWithDebugDetails.ToString());
        }

        /// <summary>
        /// Determines whether passed XML string contains invalid chars.
        /// </summary>
        /// <param name="text">The text to exame.</param>
        /// <returns>
        ///     <c>True</c> if the string is valid XML, otherwise <c>false</c>.
        /// </returns>
        private bool IsValidXmlString(string text)
        {
            try
            {
                // The common all-valid case passes through unchanged without copying the string.
                XmlConvert.VerifyXmlChars(text);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Removes the invalid XML chars from passed text.
        /// </summary>
        /// <param name="text">The text to process.</param>
        /// <returns>
        /// The string that contains the text that is a valid XML.
        /// </returns>
        private string RemoveInvalidXmlChars(string text)
        {
            StringBuilder result;

			result = new StringBuilder();
			foreach (char ch in text)
			{
				// Each invalid character becomes its hex code, so the Text keeps a visible trace
				// of it: a 0x01 char becomes "0x1".
				if (XmlConvert.IsXmlChar(ch))
					result.Append(ch);
				else
					result.Append(string.Format("0x{0:X}", (int)ch));
			}

			return result.ToString();
        }

        /// <summary>
        /// Verifies that passed text is a valid XML text fragment. 
        /// If a character which is not valid in the XML format is detected then it is removed.
        /// </summary>
        /// <param name="text">The text to examine.</param>
        /// <returns>
        /// A string that is valid XML text fragment.
        /// </returns>
        private string GetValidXmlText(string text)
        {
            return IsValidXmlString(text) ? text : RemoveInvalidXmlChars(text);
        }

        /// <summary>
        /// Creates a new instance of XmlWriter for the specified
        /// TextWriter.
        /// </summary>
        /// <remarks>
        /// Use this method to ensure that the ConformanceModel
        /// is set to Fragment. ConformanceModel.Fragment ensures
        /// that the XmlWriter allows multiple root-level elements.
        /// </remarks>
        /// <param name="output">Specifies the TextWriter into which
        /// output is written.</param>
        /// <returns>An XmlWriter instance.</returns>
        private static XmlWriter CreateXmlWriter(System.Text.StringBuilder output)
        {
            ApiValidator.Validate(output, "output");
            XmlWriterSettings settings = new XmlWriterSettings();
            // Fragment conformance allows writing one element without an XML declaration or
            // document wrapper.
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            settings.Indent = true;
            return XmlWriter.Create(output, settings);
        }
    }
}
