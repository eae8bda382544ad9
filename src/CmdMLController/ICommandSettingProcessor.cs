namespace IXVIVEL.CmdMLController
{
  /// <summary>
  /// Applies the parsed value of a command line argument to the CmdML options.
  /// </summary>
  public interface ICommandSettingProcessor
  {
    void ProcessCommandArguments(ICommandArgumentSettings commandSettings);
  }
}
