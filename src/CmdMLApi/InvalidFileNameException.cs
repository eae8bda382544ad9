/*
 * Exception derived from IXVIVELException that CmdMLFileWriter.WriteFile throws for a null or
 * empty file name, passing that name as the message.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.CmdMLApi
{
    [Serializable]
    public class InvalidFileNameException : IXVIVELException
    {
        public InvalidFileNameException()
        {
        }

        public InvalidFileNameException(string message) : base(message)
        {
        }

        public InvalidFileNameException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Restores a serialized instance from SerializationInfo.
        /// </summary>
        protected InvalidFileNameException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
