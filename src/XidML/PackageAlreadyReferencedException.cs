/*
 * A dedicated IXVIVELException subtype for a package that is already referenced, so callers can
 * catch it apart from other errors. It adds nothing, and its constructors only forward.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class PackageAlreadyReferencedException : IXVIVELException
    {
        public PackageAlreadyReferencedException()
        {
        }

        public PackageAlreadyReferencedException(string message)
            : base(message)
        {
        }

        public PackageAlreadyReferencedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialization constructor for the Serializable type.
        /// </summary>
        public PackageAlreadyReferencedException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
