namespace IXVIVEL.XdefML
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Exception that will be thrown in the case where the Xml Collection Root is ambiguous.
    /// </summary>
    [Serializable]
    public class XmlCollectionRootAmbiguityException : ExceptionHandling.IXVIVELException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XmlCollectionRootAmbiguityException"/> class.
        /// </summary>
        public XmlCollectionRootAmbiguityException()
            :
                base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlCollectionRootAmbiguityException"/> class.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public XmlCollectionRootAmbiguityException(string message)
            :
                base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlCollectionRootAmbiguityException"/> class.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="inner">The inner exception.</param>
        public XmlCollectionRootAmbiguityException(string message, Exception inner)
            :
                base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlCollectionRootAmbiguityException"/> class.
        /// </summary>
        /// <param name="info">The SerializationInfo used to serialize and deserialize the object.</param>
        /// <param name="context">The StreamingContext used to indicate the source of the serialization and deserialization operation.</param>
        protected XmlCollectionRootAmbiguityException(
            SerializationInfo info,
            StreamingContext context)
            :
                base(info, context)
        {
        }
    }
}
