using System;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.Utilities.CommandLine
{
  /// <summary>
  /// The exception that is thrown when a command line entry is not a valid flag.
  /// </summary>
  [Serializable]
  public class FlagInvalidException : IXVIVELException
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="FlagInvalidException"/> class.
    /// </summary>
    public FlagInvalidException() : base() { }

    /// <summary>
    /// Initializes a new instance of the <see cref="FlagInvalidException"/> class with a specified error message.
    /// </summary>
    /// <param name="message">The message.</param>
    public FlagInvalidException(string message) : base(message) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="FlagInvalidException"/> class  with a specified error message 
    /// and a reference to the inner exception that is the cause of this exception.
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="inner">The inner Exception that is the cause of this exception.</param>
    public FlagInvalidException(string message, Exception inner) : base(message, inner) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="FlagInvalidException"/> class  with serialized data.
    /// </summary>
    /// <param name="info">The serialization info.</param>
    /// <param name="context">The context.</param>
    protected FlagInvalidException(
      System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
      : base(info, context) { }
  }
}
