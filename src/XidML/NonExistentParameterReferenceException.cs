/*
 * A distinct IXVIVELException subtype for a parameter reference that does not exist, so it can be
 * caught on its own. It adds no state, and its constructors just forward.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class NonExistentParameterReferenceException : IXVIVELException
    {
        public NonExistentParameterReferenceException()
        {
        }

        public NonExistentParameterReferenceException(string message)
            : base(message)
        {
        }

        public NonExistentParameterReferenceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor that goes with the Serializable attribute.
        /// </summary>
        public NonExistentParameterReferenceException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
