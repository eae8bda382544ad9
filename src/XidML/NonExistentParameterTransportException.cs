/*
 * A dedicated IXVIVELException subtype for a parameter transport that does not exist. It holds no
 * extra data, and each constructor passes its arguments straight to the base.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class NonExistentParameterTransportException : IXVIVELException
    {
        public NonExistentParameterTransportException()
        {
        }

        public NonExistentParameterTransportException(string message)
            : base(message)
        {
        }

        public NonExistentParameterTransportException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception when it is deserialized.
        /// </summary>
        public NonExistentParameterTransportException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
