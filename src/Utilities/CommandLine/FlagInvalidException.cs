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
    /// Initializes a new instance of the <see cref="FlagInvalidException"/> class with a specified error message.
    /// </summary>
    /// <param name="message">The message.</param>
    public FlagInvalidException(string message) : base(message) { }
  }
}
