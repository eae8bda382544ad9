/*
 * A separate IXVIVELException subtype for a missing shunt settings element. It adds no members,
 * and its four constructors only pass their arguments to the base.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class NoShuntSettingsElementException : IXVIVELException
    {
        public NoShuntSettingsElementException()
        {
        }

        public NoShuntSettingsElementException(string message)
            : base(message)
        {
        }

        public NoShuntSettingsElementException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialization constructor, needed so that the Serializable type can be restored.
        /// </summary>
        public NoShuntSettingsElementException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
