/*
 * A distinct IXVIVELException subtype for a package reference that does not exist, catchable on
 * its own. It adds nothing, and its constructors only hand their arguments to the base.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class NonExistentPackageReferenceException : IXVIVELException
    {
        public NonExistentPackageReferenceException()
        {
        }

        public NonExistentPackageReferenceException(string message)
            : base(message)
        {
        }

        public NonExistentPackageReferenceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialization constructor that goes with the Serializable attribute.
        /// </summary>
        public NonExistentPackageReferenceException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
