namespace IXVIVEL.CmdMLController
{
  /// <summary>
  /// The definition of one command line argument and its CmdML option.
  /// </summary>
  public interface ICommandArgumentSettings
  {
    string CommandLineShortFormFlag { get; }

    string CommandLineLongFormFlag { get; }

    string CmdMLOptionName { get; }

    string CmdMLDefaultValue { get; }

    bool WriteWhenEmptyFlag { get; }

    string GetEquivalentCmdMLValue(string commandLineArgument);

    bool IsValidCommandLineArgument(string commandLineArgument);
  }
}
