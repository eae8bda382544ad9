using System;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.CmdMLController.Exceptions
{
  /// <summary>
  /// The exception that is thrown when an CmdML file contains an invalid value.
  /// </summary>
  [Serializable]
  public class CmdMLValueInvalidException : IXVIVELException
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="CmdMLValueInvalidException"/> class.
    /// </summary>
    public CmdMLValueInvalidException() : base() { }

    /// <summary>
    /// Initializes a new instance of the <see cref="CmdMLValueInvalidException"/> class with a specified error message.
    /// </summary>
    /// <param name="message">The message.</param>
    public CmdMLValueInvalidException(string message) : base(message) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="CmdMLValueInvalidException"/> class  with a specified error message 
    /// and a reference to the inner exception that is the cause of this exception.
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="inner">The inner Exception that is the cause of this exception.</param>
    public CmdMLValueInvalidException(string message, Exception inner) : base(message, inner) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="CmdMLValueInvalidException"/> class  with serialized data.
    /// </summary>
    /// <param name="info">The serialization info.</param>
    /// <param name="context">The context.</param>
    protected CmdMLValueInvalidException(
      System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
      : base(info, context) { }
  }
}
