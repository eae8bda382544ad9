/*
 * Defines a serializable exception derived from IXVIVELException whose four constructors only
 * forward their arguments to the matching base constructor.
 */
using IXVIVEL.ExceptionHandling;
using System;
using System.Runtime.Serialization;

namespace IXVIVEL.XML
{
    [Serializable]
    public class NonExistingAttributeException : IXVIVELException
    {
        /// <summary>
        /// Raised when a requested attribute is absent; derives from IXVIVELException for shared
        /// handling.
        /// </summary>
        public NonExistingAttributeException() : base()
        {
        }

        public NonExistingAttributeException(string message) : base(message)
        {
        }

        public NonExistingAttributeException(string message, Exception innerException) : base(message,innerException)
        {
        }
        /// <summary>
        /// Deserialization constructor, which lets the exception be restored from SerializationInfo
        /// and StreamingContext when it is serialized, as the Serializable attribute permits.
        /// </summary>
        public NonExistingAttributeException(SerializationInfo information, StreamingContext context) : base(information, context)
        {
        }
    }
}
