/*
 * A dedicated IXVIVELException subtype for a source sample rate format that does not exist. It
 * carries no extra state, and each constructor only forwards its arguments to the base.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class NonExistentSourceSampleRateFormatException : IXVIVELException
    {
        public NonExistentSourceSampleRateFormatException()
        {
        }

        public NonExistentSourceSampleRateFormatException(string message)
            : base(message)
        {
        }

        public NonExistentSourceSampleRateFormatException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor that goes with the Serializable attribute above.
        /// </summary>
        public NonExistentSourceSampleRateFormatException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
