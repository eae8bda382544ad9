/*
 * A distinct IXVIVELException subtype for a location that is not an instrument location, catchable
 * separately. It adds no state, and its four constructors only forward.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class NonInstrumentLocationException : IXVIVELException
    {
        public NonInstrumentLocationException()
        {
        }

        public NonInstrumentLocationException(string message)
            : base(message)
        {
        }

        public NonInstrumentLocationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Restores the exception when it is deserialized.
        /// </summary>
        public NonInstrumentLocationException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
