/*
 * A dedicated IXVIVELException subtype for a package source that does not exist. It adds no state,
 * and every constructor only forwards its arguments to the base.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class PackageSourceDoesNotExistException : IXVIVELException
    {
        public PackageSourceDoesNotExistException()
        {
        }

        public PackageSourceDoesNotExistException(string message)
            : base(message)
        {
        }

        public PackageSourceDoesNotExistException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Lets the Serializable exception be restored from serialized data.
        /// </summary>
        public PackageSourceDoesNotExistException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
