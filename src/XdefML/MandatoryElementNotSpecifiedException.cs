namespace IXVIVEL.XdefML
{
    using System;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    /// <summary>
    /// Class implements a exception where mandatory XdefML elements are not specified.
    /// </summary>
    [Serializable]
    public class MandatoryElementNotSpecifiedException : ExceptionHandling.IXVIVELException
    {
        #region Private Fields.

        /// <summary>
        /// Key under which the mandatory element name is stored in and read back from the
        /// serialization data.
        /// </summary>
        private const string cntMandatoryElement = "MandatoryElement";

        /// <summary>
        /// Starts empty, so the property never returns null unless null is passed in or set.
        /// </summary>
        private string mandatoryElement = @"";
        #endregion

        #region Constructors.
        /// <summary>
        /// Initializes a new instance of the MandatoryElementNotSpecifiedException class.
        /// </summary>
        public MandatoryElementNotSpecifiedException()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the MandatoryElementNotSpecifiedException class, with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public MandatoryElementNotSpecifiedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the MandatoryElementNotSpecifiedException class, with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="inner">The exception that is the cause of the current exception.</param>
        public MandatoryElementNotSpecifiedException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the MandatoryElementNotSpecifiedException class, with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="mandatoryElement">The xdefml element that is mandatory but it not specified.</param>
        /// <param name="inner">The exception that is the cause of the current exception.</param>
        public MandatoryElementNotSpecifiedException(string message, string mandatoryElement, Exception inner)
            : base(message, inner)
        {
            // Only this constructor records the element name; the other constructors leave it
            // empty.
            this.mandatoryElement = mandatoryElement;
        }

        /// <summary>
        /// Initializes a new instance of the MandatoryElementNotSpecifiedException class.
        /// </summary>
        /// <param name="info">The SerializationInfo used to serialize and deserialize the object.</param>
        /// <param name="context">The StreamingContext used to indicate the source of the serialization and deserialization operation.</param>
        protected MandatoryElementNotSpecifiedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads the value written by GetObjectData; both must use the same key or
            // deserialization fails.
            mandatoryElement = info.GetString(cntMandatoryElement);
        }
        #endregion

        #region Serialization Methods.
        /// <summary>
        /// Gets the SerializationInfo for the exception.
        /// </summary>
        /// <param name="info">The SerializationInfo used to serialize and deserialize the object.</param>
        /// <param name="context">The StreamingContext used to indicate the source of the serialization and deserialization operation.</param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data must be written first so the message and inner exception survive a round
            // trip.
            base.GetObjectData(info, context);

            // Without this the element name would be lost when the exception crosses a
            // serialization boundary.
            info.AddValue(cntMandatoryElement, mandatoryElement);
        }
        #endregion

        #region Properties.
        /// <summary>
        /// Gets or sets the mandatory element.
        /// </summary>
        public string MandatoryElement
        {
            get
            {
                return mandatoryElement;
            }

            set
            {
                mandatoryElement = value;
            }
        }
        #endregion
    }
}
