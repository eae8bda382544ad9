/*
 * Exception derived from IXVIVELException, raised by CmdMLFileReader.ReadFile and ReadSingleton
 * when a document fails their root-element check.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.CmdMLApi
{
    /// <summary>
    /// Thrown when a file's root element is not IXVIVEL.
    /// </summary>
    [Serializable]
    public class InvalidCmdMLFileException : IXVIVELException
    {
        public InvalidCmdMLFileException()
        {
        }

        public InvalidCmdMLFileException(string message) : base(message)
        {
        }

        public InvalidCmdMLFileException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Deserialization constructor that lets the Serializable exception be restored from
        /// SerializationInfo.
        /// </summary>
        protected InvalidCmdMLFileException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
