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
  }
}
