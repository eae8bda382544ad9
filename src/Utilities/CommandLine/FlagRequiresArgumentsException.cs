using System;
using IXVIVEL.ExceptionHandling;

namespace IXVIVEL.Utilities.CommandLine
{
  /// <summary>
  /// The exception that is thrown when a flag that takes arguments is given without any.
  /// </summary>
  [Serializable]
  public class FlagRequiresArgumentsException : IXVIVELException
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="FlagRequiresArgumentsException"/> class with a specified error message.
    /// </summary>
    /// <param name="message">The message.</param>
    public FlagRequiresArgumentsException(string message) : base(message) { }
  }
}
