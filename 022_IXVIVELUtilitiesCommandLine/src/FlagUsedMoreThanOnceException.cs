using System;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.Utilities.CommandLine
{
  /// <summary>
  /// The exception that is thrown when a flag is given more than once on the command line.
  /// </summary>
  [Serializable]
  public class FlagUsedMoreThanOnceException : IXVIVELException
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="FlagUsedMoreThanOnceException"/> class.
    /// </summary>
    public FlagUsedMoreThanOnceException() : base() { }

    /// <summary>
    /// Initializes a new instance of the <see cref="FlagUsedMoreThanOnceException"/> class with a specified error message.
    /// </summary>
    /// <param name="message">The message.</param>
    public FlagUsedMoreThanOnceException(string message) : base(message) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="FlagUsedMoreThanOnceException"/> class  with a specified error message 
    /// and a reference to the inner exception that is the cause of this exception.
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="inner">The inner Exception that is the cause of this exception.</param>
    public FlagUsedMoreThanOnceException(string message, Exception inner) : base(message, inner) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="FlagUsedMoreThanOnceException"/> class  with serialized data.
    /// </summary>
    /// <param name="info">The serialization info.</param>
    /// <param name="context">The context.</param>
    protected FlagUsedMoreThanOnceException(
      System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
      : base(info, context) { }
  }
}
