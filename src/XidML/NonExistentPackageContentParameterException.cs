/*
 * A dedicated IXVIVELException subtype for a package content parameter that does not exist, so it
 * can be caught separately. It carries no extra state, and each constructor simply forwards.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class NonExistentPackageContentParameterException : IXVIVELException
    {
        public NonExistentPackageContentParameterException()
        {
        }

        public NonExistentPackageContentParameterException(string message)
            : base(message)
        {
        }

        public NonExistentPackageContentParameterException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization hook, matching the Serializable attribute above.
        /// </summary>
        public NonExistentPackageContentParameterException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
