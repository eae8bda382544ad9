/*
 * Defines an exception type derived from IXVIVELException, so handlers catching that base type
 * also catch it; each of its four constructors forwards its arguments to the matching base
 * constructor.
 */
using IXVIVEL.ExceptionHandling;
using System;
using System.Runtime.Serialization;

namespace IXVIVEL.XML
{
    [Serializable]
    public class NavigatorStateNotSetException : IXVIVELException
    {
        public NavigatorStateNotSetException() : base()
        {
        }

        public NavigatorStateNotSetException(string message) : base(message)
        {
        }

        public NavigatorStateNotSetException(string message, Exception innerException) : base(message, innerException)
        {
        }
        /// <summary>
        /// Rebuilds the exception from serialized data, which the Serializable attribute on the
        /// class allows.
        /// </summary>
        public NavigatorStateNotSetException(SerializationInfo information, StreamingContext context) : base(information, context)
        {
        }
    }
}
