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
    /// Initializes a new instance of the <see cref="FlagDoesNotTakeArgumentsException"/> class with a specified error message.
    /// </summary>
    /// <param name="message">The message.</param>
    public FlagDoesNotTakeArgumentsException(string message) : base(message) { }
  }
}
