/*
 * A distinct IXVIVELException subtype for an attribute that does not exist. It adds no state, and
 * each of its four constructors just passes its arguments to the base.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class NonExistingAttributeException : IXVIVELException
    {
        public NonExistingAttributeException()
        {
        }

        public NonExistingAttributeException(string message)
            : base(message)
        {
        }

        public NonExistingAttributeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialization constructor that matches the Serializable attribute.
        /// </summary>
        public NonExistingAttributeException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
