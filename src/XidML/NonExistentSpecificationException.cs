/*
 * A separate IXVIVELException subtype for a specification that does not exist, catchable on its
 * own. It adds no members, and its constructors only forward to the base.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class NonExistentSpecificationException : IXVIVELException
    {
        public NonExistentSpecificationException()
        {
        }

        public NonExistentSpecificationException(string message)
            : base(message)
        {
        }

        public NonExistentSpecificationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Lets the Serializable exception be rebuilt from serialized data.
        /// </summary>
        public NonExistentSpecificationException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
