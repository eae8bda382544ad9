/*
 * A dedicated IXVIVELException subtype for XidML processing errors. It carries no extra state, and
 * every constructor simply forwards its arguments to the base.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class XidMLProcessingException : IXVIVELException
    {
        public XidMLProcessingException()
        {
        }

        public XidMLProcessingException(string message)
            : base(message)
        {
        }

        public XidMLProcessingException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Lets the Serializable exception be restored from serialized data.
        /// </summary>
        public XidMLProcessingException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
