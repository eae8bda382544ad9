/*
 * A distinct IXVIVELException subtype for an XPath that is not found in a XidML file, catchable
 * separately. It adds no members, and its four constructors only forward to the base.
 */
using System;
using System.Runtime.Serialization;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.XidML
{
    [Serializable]
    public class XPathNotFoundInXidMLFileException : IXVIVELException
    {
        public XPathNotFoundInXidMLFileException()
        {
        }

        public XPathNotFoundInXidMLFileException(string message)
            : base(message)
        {
        }

        public XPathNotFoundInXidMLFileException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialization constructor that goes with the Serializable attribute above.
        /// </summary>
        public XPathNotFoundInXidMLFileException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
