using IXVIVEL.ExceptionHandling;
using System;
using System.Runtime.Serialization;

namespace IXVIVEL.XML
{
    /// <summary>
    /// Raised when an attribute name is rejected; derives from IXVIVELException so callers catching
    /// that base type also catch this.
    /// </summary>
    public class InvalidAttributeNameException : IXVIVELException
    {
        public InvalidAttributeNameException(): base()
        {
        }

        public InvalidAttributeNameException(string message):base(message)
        {
        }

        public InvalidAttributeNameException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor; passes the stored exception data on to the base type.
        /// </summary>
        public InvalidAttributeNameException(SerializationInfo information, StreamingContext context) : base(information,context)
        {
        }

    }
}
