using IXVIVEL.Utilities.CommandLine;

namespace IXVIVEL.CmdMLController
{
  /// <summary>
  /// Parses the command line of an application against the argument definitions added to it.
  /// </summary>
  public interface IApplicationCommandLineParser
  {
    void ParseCommandLine(string[] args);

    IFlagProperties this[string shortFormCommandLineArgument] { get; }

    bool HasCommandLineArgument(string commandLineArgument);

    void AddArgumentDefinitions(string shortFormArgument, string longFormArgument);

    ICommandLineParser ParsedCommandLineArgs { get; }
  }
}
