using System;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.Utilities.CommandLine
{
  /// <summary>
  /// The exception that is thrown when arguments are given to a flag that takes none.
  /// </summary>
  [Serializable]
  public class FlagDoesNotTakeArgumentsException : IXVIVELException
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="FlagDoesNotTakeArgumentsException"/> class.
    /// </summary>
    public FlagDoesNotTakeArgumentsException() : base() { }

    /// <summary>
    /// Initializes a new instance of the <see cref="FlagDoesNotTakeArgumentsException"/> class with a specified error message.
    /// </summary>
    /// <param name="message">The message.</param>
    public FlagDoesNotTakeArgumentsException(string message) : base(message) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="FlagDoesNotTakeArgumentsException"/> class  with a specified error message 
    /// and a reference to the inner exception that is the cause of this exception.
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="inner">The inner Exception that is the cause of this exception.</param>
    public FlagDoesNotTakeArgumentsException(string message, Exception inner) : base(message, inner) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="FlagDoesNotTakeArgumentsException"/> class  with serialized data.
    /// </summary>
    /// <param name="info">The serialization info.</param>
    /// <param name="context">The context.</param>
    protected FlagDoesNotTakeArgumentsException(
      System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
      : base(info, context) { }
  }
}
