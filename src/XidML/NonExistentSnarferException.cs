/*
 * A distinct IXVIVELException subtype for a snarfer that does not exist, so it can be caught
 * separately. It adds no state, and its constructors only forward.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class NonExistentSnarferException : IXVIVELException
    {
        public NonExistentSnarferException()
        {
        }

        public NonExistentSnarferException(string message)
            : base(message)
        {
        }

        public NonExistentSnarferException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Restores the exception from serialized data.
        /// </summary>
        public NonExistentSnarferException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
