using System;
using IXVIVEL.CmdMLController.Exceptions;
using IXVIVEL.CmdMLApi;

namespace IXVIVEL.CmdMLController
{
  /// <summary>
  /// Concrete implementation of <see cref="ICommandSettingProcessor"/> interface.
  /// </summary>
  public class CommandSettingProcessor : ICommandSettingProcessor
  {
    /// <summary>
    /// Holds the parsed command line settings.
    /// </summary>
    private IApplicationCommandLineParser CommandLineParser;

    /// <summary>
    /// Holds the CmdML singleton object whose options are updated.
    /// </summary>
    private ICmdML CmdMLFile;

    /// <summary>
    /// Constructs a <see cref="CommandSettingProcessor"/> object by supplying the specified arguments.
    /// </summary>
    /// <exception cref="ArgumentNullException">
    /// When the specified <paramref name="commandLineParser"/> is null.
    /// When the specified <paramref name="cmdMLFile"/> is null.
    /// </exception>
    /// <param name="commandLineParser">
    /// The parsed command line settings.
    /// </param>
    /// <param name="cmdMLFile">
    /// The CmdML Singleton object.
    /// </param>
    public CommandSettingProcessor(IApplicationCommandLineParser commandLineParser, ICmdML cmdMLFile)
    {
      if(commandLineParser == null)
        throw new ArgumentNullException("commandLineParser");

      if(cmdMLFile == null)
        throw new ArgumentNullException("cmdMLFile");

      CommandLineParser = commandLineParser;
      CmdMLFile = cmdMLFile;
    }

    /// <summary>
    /// Processes the command arguments deferring to the settings provided by the command argument settings.
    /// </summary>
    /// <exception cref="ArgumentNullException">
    /// When the specified <paramref name="commandSettings"/> argument is null.
    /// </exception>
    /// <exception cref="CommandLineArgumentValueInvalidException">
    /// When the command line value is not valid for the specified <paramref name="commandSettings"/>.
    /// </exception>
    /// <param name="commandSettings">The command line settings.</param>
    public void ProcessCommandArguments(ICommandArgumentSettings commandSettings)
    {
      if(commandSettings == null)
        throw new ArgumentNullException("commandSettings");

      // A flag given with no value falls to the default branch, the same as a flag that is left
      // out.
      if(CommandLineParser.HasCommandLineArgument(commandSettings.CommandLineShortFormFlag))
      {
        IXVIVEL.Utilities.CommandLine.IFlagProperties prop = CommandLineParser[commandSettings.CommandLineShortFormFlag];
        // Only the first value of the flag is applied.
        string arg = prop.Args[0];

        if(commandSettings.IsValidCommandLineArgument(arg))
        {
          string mapping = commandSettings.GetEquivalentCmdMLValue(arg);

          if(CmdMLFile.OptionExists(commandSettings.CmdMLOptionName))
          {
            // A value given on the command line always overrides what the file already holds.
            CmdMLFile.ChangeOptionValue(commandSettings.CmdMLOptionName, mapping);
          }
          else
          {
            CmdMLFile.AddOption(commandSettings.CmdMLOptionName, mapping);
          }
        }
        else
          throw new CommandLineArgumentValueInvalidException(arg);
      }
      else
      {
        string defaultValue = commandSettings.CmdMLDefaultValue;
        // The default never replaces an existing option; it is only added when the option is
        // missing and WriteWhenEmptyFlag is set.
        if(!CmdMLFile.OptionExists(commandSettings.CmdMLOptionName))
        {
          if(commandSettings.WriteWhenEmptyFlag)
          {
            CmdMLFile.AddOption(commandSettings.CmdMLOptionName, defaultValue);
          }
        }
      }
    }
  }
}
