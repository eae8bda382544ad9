/*
 * Exception derived from IXVIVELException that CmdML throws from RemoveOption, ChangeOptionValue
 * and GetOptionValue when either the tool element or the named option is missing.
 */
using System;
using IXVIVEL.ExceptionHandling;
using System.Runtime.Serialization;

namespace IXVIVEL.CmdMLApi
{
    [Serializable]
    public class CmdMLOptionDoesNotExistException : IXVIVELException
    {
        public CmdMLOptionDoesNotExistException()
        {
        }

        public CmdMLOptionDoesNotExistException(string message) : base(message)
        {
        }

        public CmdMLOptionDoesNotExistException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Lets serialization rebuild the exception from its stored data.
        /// </summary>
        protected CmdMLOptionDoesNotExistException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
