namespace IXVIVEL.XidML.Descriptors
{
 using IXVIVEL.ExceptionHandling;
 using System;
 using System.Runtime.Serialization;

 /// <summary>
 /// This is the standard definition of a Unknown Instrument Type for use throughout ACRAs application suite.
 /// </summary>
 /// <remarks>
 /// IXVIVEL.XidML.Descriptors.UnknownInstrumentTypeException
 /// </remarks>
        [Serializable()]
 public class UnknownInstrumentTypeException : IXVIVELException
 {
  /// <summary>
  /// Initializes a new instance of the <see cref="UnknownInstrumentTypeException" /> class.
  /// </summary>
  public UnknownInstrumentTypeException()
  {
  }

  /// <summary>
  /// Initializes a new instance of the <see cref="UnknownInstrumentTypeException" /> class with a specified error message.
  /// </summary>
  /// <param name="message">The message that describes the error.</param>
  public UnknownInstrumentTypeException( string message )
   : base( message )
  {
  }

  /// <summary>
  /// Initializes a new instance of the <see cref="IXVIVEL.XidML.Descriptors.UnknownInstrumentTypeException" /> class with a specified error message and
  /// a reference to the inner exception that is the cause of this exception.
  /// </summary>
  /// <param name="message">The error message that explains the reason for the exception.</param>
  /// <param name="innerException">The exception that is the cause of the current exception, or a <see langword="null" /> reference if no inner exception is specified.</param>
  public UnknownInstrumentTypeException( string message, Exception innerException )
   : base( message, innerException )
  {
  }

  /// <summary>
  /// Constructor the runtime uses to rebuild this exception from serialized data, for example when
  /// it crosses an application domain boundary. Without it, deserializing an exception marked
  /// Serializable fails because the runtime cannot find this signature. It passes both arguments
  /// unchanged to IXVIVELException, so any state that type saves is restored the same way.
  /// </summary>
  public UnknownInstrumentTypeException( SerializationInfo information, StreamingContext context )
   : base( information, context )
  {
  }
 }
}
