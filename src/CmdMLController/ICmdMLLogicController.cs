using System.Collections.ObjectModel;
using IXVIVEL.CmdMLApi;
using IXVIVEL.Utilities.CommandLine;

namespace IXVIVEL.CmdMLController
{
  /// <summary>
  /// Turns the command line of an application into its CmdML options.
  /// </summary>
  public interface ICmdMLLogicController
  {
    void AddCommandArgumentSettings(ICommandArgumentSettings settings);

    ICmdML GetCmdML(string[] commandLineArguments);

    ICommandLineParser ParsedCommandLineArgs { get; }

    ReadOnlyCollection<ICommandArgumentSettings> AllCommandArgumentSettings { get; }
  }
}
