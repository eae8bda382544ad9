using System;
using System.Collections.Generic;

namespace IXVIVEL.CmdMLController
{
  /// <summary>
  /// Provides a factory for building <see cref="IApplicationCommandLineParser"/> objects.
  /// </summary>
  public static class CommandLineParserFactory
  {
    /// <summary>
    /// Constructs and creates an <see cref="IApplicationCommandLineParser"/>.
    /// </summary>
    /// <param name="commandLineArgSettings">The command line arguments and their corresponding information.</param>
    /// <param name="commandLineArguments">Array of command line arguments.</param>
    /// <returns>
    /// An instance of <see cref="IApplicationCommandLineParser"/> with the specified command line arguments parsed.
    /// </returns>
    public static IApplicationCommandLineParser Create(IList<ICommandArgumentSettings> commandLineArgSettings, string[] commandLineArguments)
    {
      if (commandLineArgSettings == null)
        throw new ArgumentNullException("commandLineArgSettings");

      if (commandLineArguments == null)
        throw new ArgumentNullException("commandLineArguments");

      IApplicationCommandLineParser commandLineParser = new ApplicationCommandLineParser();

      // The CmdML file flag is always defined first, even though no settings object exists for it,
      // so that CmdMLFileValidator can query it.
      commandLineParser.AddArgumentDefinitions(CommandLineArgumentConstants.CmdMLFileShort, CommandLineArgumentConstants.CmdMLFileLong);

      // A settings object that reuses a short flag, including "C", appends a second definition
      // with the same letter; how that is parsed depends on CommandLineParser.
      foreach (ICommandArgumentSettings argument in commandLineArgSettings)
      {
        commandLineParser.AddArgumentDefinitions
        (
          argument.CommandLineShortFormFlag, 
          argument.CommandLineLongFormFlag
        );
      }

      // Parsing has to come after all definitions, because the parser reads the definitions only
      // at this point.
      commandLineParser.ParseCommandLine(commandLineArguments);
      
      return commandLineParser;
    }
  }
}
