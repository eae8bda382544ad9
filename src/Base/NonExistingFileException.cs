/*
 * Exception for a file that does not exist, built on IXVIVELException with the usual four
 * constructors; unlike InvalidFileNameException, its serialization constructor is public, so any
 * caller can rebuild it from SerializationInfo.
 */
using IXVIVEL.ExceptionHandling;
using System;
using System.Runtime.Serialization;

namespace IXVIVEL.Base
{
    [Serializable]
    public class NonExistingFileException : IXVIVELException
    {
        public NonExistingFileException()
        {
        }

        public NonExistingFileException(string message) : 
            base(message)
        {
        }

        public NonExistingFileException(string message, System.Exception innerException) : 
            base(message, innerException)
        {
        }

        public NonExistingFileException(SerializationInfo information, StreamingContext context) :
            base(information, context)
        {
        }
    }
}
