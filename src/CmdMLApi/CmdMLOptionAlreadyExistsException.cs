/*
 * Exception derived from IXVIVELException that CmdML.AddOption throws when the tool element
 * already holds an element matching the option name.
 */
using System;
using IXVIVEL.ExceptionHandling;
using System.Runtime.Serialization;

namespace IXVIVEL.CmdMLApi
{
    [Serializable]
    public class CmdMLOptionAlreadyExistsException : IXVIVELException
    {
        public CmdMLOptionAlreadyExistsException()
        {
        }

        public CmdMLOptionAlreadyExistsException(string message) : base(message)
        {
        }

        public CmdMLOptionAlreadyExistsException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Deserialization constructor that lets the Serializable exception be rebuilt from
        /// SerializationInfo.
        /// </summary>
        protected CmdMLOptionAlreadyExistsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
