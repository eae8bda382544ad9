namespace IXVIVEL.Utilities.CommandLine
{
  /// <summary>
  /// Gives access to the flags found when a command line was parsed.
  /// </summary>
  public interface ICommandLineParser
  {
    /// <summary>
    /// The properties of the flag with the given short form.
    /// </summary>
    IFlagProperties this[string parameter] { get; }
  }
}
