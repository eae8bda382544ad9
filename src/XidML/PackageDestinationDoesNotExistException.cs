/*
 * A separate IXVIVELException subtype for a package destination that does not exist. It holds no
 * extra state, and each constructor passes its arguments straight to the base.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class PackageDestinationDoesNotExistException : IXVIVELException
    {
        public PackageDestinationDoesNotExistException()
        {
        }

        public PackageDestinationDoesNotExistException(string message)
            : base(message)
        {
        }

        public PackageDestinationDoesNotExistException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data, as Serializable requires.
        /// </summary>
        public PackageDestinationDoesNotExistException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
