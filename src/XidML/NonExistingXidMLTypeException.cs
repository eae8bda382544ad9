using System;
using System.Security;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Exception thrown in the event that a property, method or class can not be found
    /// </summary>
    [Serializable()]
    public class NonExistingXidMLTypeException : IXVIVELException
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public NonExistingXidMLTypeException()
            : base() { }

        /// <summary>
        /// Exception constructor using a message string
        /// </summary>
        /// <param name="message">presents user with specifics of thrown exception</param>
        public NonExistingXidMLTypeException(string message)
            : base(message) { }

        /// <summary>
        /// Exception constructor using a message string
        /// </summary>
        /// <param name="message">presents user with specifics of thrown exception</param>
        /// <param name="innerException"> previously thrown exception</param>
        public NonExistingXidMLTypeException(string message, Exception innerException)
            : base(message, innerException) { }

        /// <summary>
        /// Constructor used to deserialize an exception
        /// </summary>
        /// <param name="information">the serialized exception data</param>
        /// <param name="context">the source of the serialized data</param>
        public NonExistingXidMLTypeException(SerializationInfo information, StreamingContext context)
            : base(information, context) { }
    }
}
