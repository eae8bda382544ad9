using System;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.Utilities.CommandLine
{
  /// <summary>
  /// The exception that is thrown when more long form flags than short form flags are specified.
  /// </summary>
  [Serializable]
  public class TooManyLongFormFlagsException : IXVIVELException
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TooManyLongFormFlagsException"/> class.
    /// </summary>
    public TooManyLongFormFlagsException() : base() { }

    /// <summary>
    /// Initializes a new instance of the <see cref="TooManyLongFormFlagsException"/> class with a specified error message.
    /// </summary>
    /// <param name="message">The message.</param>
    public TooManyLongFormFlagsException(string message) : base(message) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="TooManyLongFormFlagsException"/> class  with a specified error message 
    /// and a reference to the inner exception that is the cause of this exception.
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="inner">The inner Exception that is the cause of this exception.</param>
    public TooManyLongFormFlagsException(string message, Exception inner) : base(message, inner) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="TooManyLongFormFlagsException"/> class  with serialized data.
    /// </summary>
    /// <param name="info">The serialization info.</param>
    /// <param name="context">The context.</param>
    protected TooManyLongFormFlagsException(
      System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
      : base(info, context) { }
  }
}
