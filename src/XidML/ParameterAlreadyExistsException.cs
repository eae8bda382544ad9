/*
 * A separate IXVIVELException subtype for a parameter that already exists, catchable on its own.
 * It carries no extra data, and its four constructors only forward.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class ParameterAlreadyExistsException : IXVIVELException
    {
        public ParameterAlreadyExistsException()
        {
        }

        public ParameterAlreadyExistsException(string message)
            : base(message)
        {
        }

        public ParameterAlreadyExistsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialization constructor, needed because the type is Serializable.
        /// </summary>
        public ParameterAlreadyExistsException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
