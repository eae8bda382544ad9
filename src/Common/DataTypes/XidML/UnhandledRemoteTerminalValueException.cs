/*
 * Defines an exception for a remote terminal value that has no handling, deriving from
 * IXVIVELException with four constructors that forward to the base.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.Common.DataTypes.XidML
{
    [Serializable]
    public class UnhandledRemoteTerminalValueException : IXVIVELException
    {
        public UnhandledRemoteTerminalValueException()
            : base() { }

        public UnhandledRemoteTerminalValueException(string message)
            : base(message) { }

        public UnhandledRemoteTerminalValueException(string message, Exception innerException)
            : base(message, innerException) { }

        /// <summary>
        /// Lets the exception be rebuilt from serialized data, following the Serializable pattern.
        /// </summary>
        public UnhandledRemoteTerminalValueException(SerializationInfo information, StreamingContext context) :
                base(information, context) { }
    }

}
