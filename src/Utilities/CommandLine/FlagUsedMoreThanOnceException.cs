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
    /// Initializes a new instance of the <see cref="FlagUsedMoreThanOnceException"/> class with a specified error message.
    /// </summary>
    /// <param name="message">The message.</param>
    public FlagUsedMoreThanOnceException(string message) : base(message) { }
  }
}
