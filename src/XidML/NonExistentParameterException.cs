/*
 * A separate IXVIVELException subtype for a parameter that does not exist. It adds no members, and
 * each of the four constructors only forwards to the base.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class NonExistentParameterException : IXVIVELException
    {
        public NonExistentParameterException()
        {
        }

        public NonExistentParameterException(string message)
            : base(message)
        {
        }

        public NonExistentParameterException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Restores the exception from serialized data, as Serializable requires.
        /// </summary>
        public NonExistentParameterException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
