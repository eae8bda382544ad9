/*
 * A separate IXVIVELException subtype for a component that does not exist. It adds no members, and
 * every constructor only hands its arguments to the base.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class NonExistingComponentException : IXVIVELException
    {
        public NonExistingComponentException()
        {
        }

        public NonExistingComponentException(string message)
            : base(message)
        {
        }

        public NonExistingComponentException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor that the Serializable attribute relies on.
        /// </summary>
        public NonExistingComponentException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
