/*
 * A dedicated IXVIVELException subtype for settings that were not found. It holds no extra state,
 * and its constructors pass their arguments straight to the base.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class SettingsNotFoundException : IXVIVELException
    {
        public SettingsNotFoundException()
        {
        }

        public SettingsNotFoundException(string message)
            : base(message)
        {
        }

        public SettingsNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor that matches the Serializable attribute.
        /// </summary>
        public SettingsNotFoundException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
