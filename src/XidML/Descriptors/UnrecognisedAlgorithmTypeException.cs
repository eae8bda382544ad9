namespace IXVIVEL.XidML.Descriptors
{
 using IXVIVEL.ExceptionHandling;
 using System;
 using System.Runtime.Serialization;

 /// <summary>
 /// This is the standard definition of a Unrecognised Algorithm Type exception for use throughout ACRAs application suite.
 /// </summary>
 /// <remarks>
 /// IXVIVEL.XidML.Descriptors.UnrecognisedAlgorithmTypeException
 /// </remarks>
        [Serializable()]
 public class UnrecognisedAlgorithmTypeException : IXVIVELException
 {
  /// <summary>
  /// Initializes a new instance of the <see cref="UnrecognisedAlgorithmTypeException" /> class.
  /// </summary>
  public UnrecognisedAlgorithmTypeException()
  {
  }

  /// <summary>
  /// Initializes a new instance of the <see cref="UnrecognisedAlgorithmTypeException" /> class with a specified error message.
  /// </summary>
  /// <param name="message">The message that describes the error.</param>
  public UnrecognisedAlgorithmTypeException( string message )
   : base( message )
  {
  }

  /// <summary>
  /// Initializes a new instance of the <see cref="UnrecognisedAlgorithmTypeException" /> class with a specified error message and
  /// a reference to the inner exception that is the cause of this exception.
  /// </summary>
  /// <param name="message">The error message that explains the reason for the exception.</param>
  /// <param name="innerException">The exception that is the cause of the current exception, or a <see langword="null" /> reference if no inner exception is specified.</param>
  public UnrecognisedAlgorithmTypeException( string message, Exception innerException )
   : base( message, innerException )
  {
  }

  /// <summary>
  /// Deserialization constructor that the runtime calls with the saved data and the streaming
  /// context. A type marked Serializable that lacks this signature cannot be rebuilt, so the
  /// exception would fail to cross application domain boundaries. This class holds no fields of its
  /// own; restoring the message and inner exception is left entirely to IXVIVELException.
  /// </summary>
  public UnrecognisedAlgorithmTypeException( SerializationInfo information, StreamingContext context )
   : base( information, context )
  {
  }
 }
}
