/*
 * A separate IXVIVELException subtype for a setting that does not exist. It adds no members, and
 * its four constructors only forward to the base.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class NonExistentSettingException : IXVIVELException
    {
        public NonExistentSettingException()
        {
        }

        public NonExistentSettingException(string message)
            : base(message)
        {
        }

        public NonExistentSettingException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialization constructor, needed because the type is marked Serializable.
        /// </summary>
        public NonExistentSettingException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
