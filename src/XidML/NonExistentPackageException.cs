/*
 * A dedicated IXVIVELException subtype for a package that does not exist. It adds no state, and
 * each constructor only forwards its arguments to the base.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class NonExistentPackageException : IXVIVELException
    {
        public NonExistentPackageException()
        {
        }

        public NonExistentPackageException(string message)
            : base(message)
        {
        }

        public NonExistentPackageException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Lets the Serializable exception be restored from serialized data.
        /// </summary>
        public NonExistentPackageException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
