using System.Collections.Generic;

namespace IXVIVEL.Utilities.CommandLine
{
  /// <summary>
  /// The read-only view of a flag's properties after parsing.
  /// </summary>
  public interface IFlagProperties
  {
    bool IsSet { get; }

    bool AcceptsArgs { get; }

    IList<string> Args { get; }

    bool HasLongForm { get; }

    string LongForm { get; }

    FormUsed FormUsed { get; }
  }
}
