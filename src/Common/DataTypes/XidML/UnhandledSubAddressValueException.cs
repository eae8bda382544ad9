/*
 * Defines an exception for a sub-address value that has no handling, deriving from
 * IXVIVELException with four constructors that pass straight to the base.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.Common.DataTypes.XidML
{
    [Serializable]
    public class UnhandledSubAddressValueException : IXVIVELException
    {
        public UnhandledSubAddressValueException()
            : base() { }

        public UnhandledSubAddressValueException(string message)
            : base(message) { }

        public UnhandledSubAddressValueException(string message, Exception innerException)
            : base(message, innerException) { }

        /// <summary>
        /// Rebuilds the exception from serialized data, as the Serializable attribute expects.
        /// </summary>
        public UnhandledSubAddressValueException(SerializationInfo information, StreamingContext context) :
            base(information, context) { }
    }
}
