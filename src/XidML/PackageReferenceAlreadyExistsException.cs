/*
 * A distinct IXVIVELException subtype for a package reference that already exists, so it can be
 * caught on its own. It adds no members, and its constructors only forward.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class PackageReferenceAlreadyExistsException : IXVIVELException
    {
        public PackageReferenceAlreadyExistsException()
        {
        }

        public PackageReferenceAlreadyExistsException(string message)
            : base(message)
        {
        }

        public PackageReferenceAlreadyExistsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor that goes with the Serializable attribute.
        /// </summary>
        public PackageReferenceAlreadyExistsException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
