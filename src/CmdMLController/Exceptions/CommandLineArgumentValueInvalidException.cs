using System;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.CmdMLController.Exceptions
{
  /// <summary>
  /// The exception that is thrown when a command line argument contains an invalid value.
  /// </summary>
  [Serializable]
  public class CommandLineArgumentValueInvalidException : IXVIVELException
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="CommandLineArgumentValueInvalidException"/> class.
    /// </summary>
    public CommandLineArgumentValueInvalidException() : base() { }

    /// <summary>
    /// Initializes a new instance of the <see cref="CommandLineArgumentValueInvalidException"/> class with a specified error message.
    /// </summary>
    /// <param name="message">The message.</param>
    public CommandLineArgumentValueInvalidException(string message) : base(message) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="CommandLineArgumentValueInvalidException"/> class  with a specified error message 
    /// and a reference to the inner exception that is the cause of this exception.
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="inner">The inner Exception that is the cause of this exception.</param>
    public CommandLineArgumentValueInvalidException(string message, Exception inner) : base(message, inner) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="CommandLineArgumentValueInvalidException"/> class  with serialized data.
    /// </summary>
    /// <param name="info">The serialization info.</param>
    /// <param name="context">The context.</param>
    protected CommandLineArgumentValueInvalidException(
      System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
      : base(info, context) { }
  }
}
