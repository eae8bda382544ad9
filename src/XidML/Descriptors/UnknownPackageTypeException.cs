namespace IXVIVEL.XidML.Descriptors
{
 using IXVIVEL.ExceptionHandling;
 using System;
 using System.Runtime.Serialization;

 /// <summary>
 /// This is the standard definition of a Unknown Package Type exception for use throughout ACRAs application suite.
 /// </summary>
 /// <remarks>
 /// IXVIVEL.XidML.Descriptors.UnknownPackageTypeException
 /// </remarks>
        [Serializable()]
 public class UnknownPackageTypeException : IXVIVELException
 {
  /// <summary>
  /// Initializes a new instance of the <see cref="UnknownPackageTypeException" /> class.
  /// </summary>
  public UnknownPackageTypeException()
  {
  }

  /// <summary>
  /// Initializes a new instance of the <see cref="UnknownPackageTypeException" /> class with a specified error message.
  /// </summary>
  /// <param name="message">The message that describes the error.</param>
  public UnknownPackageTypeException( string message )
   : base( message )
  {
  }

  /// <summary>
  /// Initializes a new instance of the <see cref="UnknownPackageTypeException" /> class with a specified error message and
  /// a reference to the inner exception that is the cause of this exception.
  /// </summary>
  /// <param name="message">The error message that explains the reason for the exception.</param>
  /// <param name="innerException">The exception that is the cause of the current exception, or a <see langword="null" /> reference if no inner exception is specified.</param>
  public UnknownPackageTypeException( string message, Exception innerException )
   : base( message, innerException )
  {
  }

  /// <summary>
  /// Rebuilds the exception from serialized data. The runtime looks for this exact signature when
  /// deserializing, so removing it breaks the Serializable attribute on the class, for example when
  /// the exception is passed between application domains. All saved state is handled by
  /// IXVIVELException; this class adds no fields, so nothing further needs reading from the
  /// information object.
  /// </summary>
  public UnknownPackageTypeException( SerializationInfo information, StreamingContext context )
   : base( information, context )
  {
  }
 }
}
