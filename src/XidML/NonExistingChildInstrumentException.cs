/*
 * A dedicated IXVIVELException subtype for a child instrument that does not exist, so it can be
 * caught on its own. It holds no extra data, and its constructors only forward.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class NonExistingChildInstrumentException : IXVIVELException
    {
        public NonExistingChildInstrumentException()
        {
        }

        public NonExistingChildInstrumentException(string message)
            : base(message)
        {
        }

        public NonExistingChildInstrumentException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data.
        /// </summary>
        public NonExistingChildInstrumentException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
