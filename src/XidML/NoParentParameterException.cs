/*
 * A distinct IXVIVELException subtype for a missing parent parameter, so callers can catch it on
 * its own. It adds no state, and each constructor only forwards to the base.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class NoParentParameterException : IXVIVELException
    {
        public NoParentParameterException()
        {
        }

        public NoParentParameterException(string message)
            : base(message)
        {
        }

        public NoParentParameterException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception during serialization, as the Serializable attribute requires.
        /// </summary>
        public NoParentParameterException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
