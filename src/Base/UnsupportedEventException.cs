/*
 * Exception for an event type that is not supported, built on IXVIVELException with the usual four
 * constructors, including a public one that restores the exception from SerializationInfo during
 * deserialization.
 */
using IXVIVEL.ExceptionHandling;
using System;
using System.Runtime.Serialization;

namespace IXVIVEL.Base
{
    [Serializable]
    public class UnsupportedEventException : IXVIVELException
    {
        public UnsupportedEventException()
        {
        }

        public UnsupportedEventException(string message) : 
            base(message)
        {
        }

        public UnsupportedEventException(string message, System.Exception innerException) : 
            base(message, innerException)
        {
        }

        public UnsupportedEventException(SerializationInfo information, StreamingContext context) :
            base(information, context)
        {
        }
    }
}
