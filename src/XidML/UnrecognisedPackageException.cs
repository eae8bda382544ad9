/*
 * A separate IXVIVELException subtype for a package that is not recognised, so it can be caught on
 * its own. It adds nothing, and each constructor only forwards.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class UnrecognisedPackageException : IXVIVELException
    {
        public UnrecognisedPackageException()
        {
        }

        public UnrecognisedPackageException(string message)
            : base(message)
        {
        }

        public UnrecognisedPackageException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception when it is deserialized.
        /// </summary>
        public UnrecognisedPackageException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
