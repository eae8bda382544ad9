/*
 * A distinct IXVIVELException subtype for a parameter reference that already exists, so callers
 * can catch it separately. It adds no members, and each constructor just forwards to the base.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class ParameterReferenceAlreadyExistsException : IXVIVELException
    {
        public ParameterReferenceAlreadyExistsException()
        {
        }

        public ParameterReferenceAlreadyExistsException(string message)
            : base(message)
        {
        }

        public ParameterReferenceAlreadyExistsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Restores the exception from serialized data.
        /// </summary>
        public ParameterReferenceAlreadyExistsException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
