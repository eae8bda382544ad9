/*
 * Exception for an invalid file name, deriving from IXVIVELException and offering the standard
 * constructor set, including serialization support.
 */
using IXVIVEL.ExceptionHandling;
using System;
using System.Runtime.Serialization;

namespace IXVIVEL.Base
{
    [Serializable]
    public class InvalidFileNameException : IXVIVELException
    {
        public InvalidFileNameException()
        {
        }

        public InvalidFileNameException(string message) : base(message)
        {
        }

        public InvalidFileNameException(string message, System.Exception innerException) : 
            base(message, innerException)
        {
        }

        /// <summary>
        /// Protected, so it is reached by runtime deserialization and derived classes rather than
        /// by ordinary callers.
        /// </summary>
        protected InvalidFileNameException(SerializationInfo information, StreamingContext context) :
            base(information, context)
        {
        }
    }
}
