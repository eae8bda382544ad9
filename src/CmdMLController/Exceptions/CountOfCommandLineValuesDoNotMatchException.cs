using System;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.CmdMLController.Exceptions
{
  /// <summary>
  /// The exception that is thrown when the count of the command line arguments and their corresponding Cmd Ml values
  /// does not match.
  /// </summary>
  [Serializable]
  public class CountOfCommandLineValuesDoNotMatchException : IXVIVELException
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="CountOfCommandLineValuesDoNotMatchException"/> class.
    /// </summary>
    public CountOfCommandLineValuesDoNotMatchException() : base() { }

    /// <summary>
    /// Initializes a new instance of the <see cref="CountOfCommandLineValuesDoNotMatchException"/> class with a specified error message.
    /// </summary>
    /// <param name="message">The message.</param>
    public CountOfCommandLineValuesDoNotMatchException(string message) : base(message) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="CountOfCommandLineValuesDoNotMatchException"/> class  with a specified error message 
    /// and a reference to the inner exception that is the cause of this exception.
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="inner">The inner Exception that is the cause of this exception.</param>
    public CountOfCommandLineValuesDoNotMatchException(string message, Exception inner) : base(message, inner) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="CountOfCommandLineValuesDoNotMatchException"/> class  with serialized data.
    /// </summary>
    /// <param name="info">The serialization info.</param>
    /// <param name="context">The context.</param>
    protected CountOfCommandLineValuesDoNotMatchException(
      System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
      : base(info, context) { }
  }
}
