using System;
using IXVIVEL.CmdMLController.Exceptions;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using IXVIVEL.CmdMLApi;
using IXVIVEL.Utilities.CommandLine;

namespace IXVIVEL.CmdMLController
{
  /// <summary>
  /// Concrete implementation of the <see cref="ICmdMLLogicController"/> interface.
  /// </summary>
  public class CmdMLLogicController : ICmdMLLogicController
  {
    /// <summary>
    /// Holds the local path of the application.
    /// </summary>
    private string ApplicationPath;

    /// <summary>
    /// Holds the name of the application.
    /// </summary>
    private string ApplicationName;

    /// <summary>
    /// Holds the command line parser created by the last call to <see cref="GetCmdML"/>.
    /// </summary>
    private IApplicationCommandLineParser CommandLineParser;

    /// <summary>
    /// Provides the list of command argument settings settings that will be supplied.
    /// </summary>
    private IList<ICommandArgumentSettings> CommandArgumentSettingsList;

    /// <summary>
    /// Constructs a <see cref ="IXVIVEL.CmdMLController.CmdMLLogicController"/>.
    /// </summary>
    /// <exception cref="ArgumentNullException">
    /// When either the specified <paramref name="absoluteApplicationPath"/> 
    /// or the specifed <paramref name="applicationName"/> is null or empty.
    /// </exception>
    /// <param name="absoluteApplicationPath">
    /// The os path to the application.  For example on Windows this refers to the executable's path.
    /// </param>
    /// <param name="applicationName">
    /// The name of the application for which this class instance will be processing.  
    /// For example on Windows this refers to the executable's name.
    /// </param>
    public CmdMLLogicController(string absoluteApplicationPath, string applicationName)
    {
      if (string.IsNullOrEmpty(absoluteApplicationPath))
        throw new ArgumentNullException("absoluteApplicationPath");

      if (string.IsNullOrEmpty(applicationName))
        throw new ArgumentNullException("applicationName");

      // The path must be an absolute path or URI, because the Uri constructor throws on a relative
      // one; LocalPath then gives the operating system form of it.
      Uri UriPath = new Uri(absoluteApplicationPath);
      ApplicationPath = UriPath.LocalPath;
      ApplicationName = applicationName;

      CommandArgumentSettingsList = new List<ICommandArgumentSettings>();

      // The three standard arguments always come first, so any settings added later through
      // AddCommandArgumentSettings are processed after them.
      AddStandardCommandLineArguments();
    }

    /// <summary>
    /// Adds the standard command line arguments
    /// </summary>
    private void AddStandardCommandLineArguments()
    {
      CommandArgumentSettingsList.Add(StandardCommandArgumentSettingsFactory.CreateVerbosity);
      CommandArgumentSettingsList.Add(StandardCommandArgumentSettingsFactory.CreateDisplayNextTime);
      CommandArgumentSettingsList.Add(StandardCommandArgumentSettingsFactory.CreateTaskFile);
    }

    /// <summary>
    /// Adds the specified command argument settings to this class instance.
    /// </summary>
    /// <param name="settings">The command argument settings.</param>
    public void AddCommandArgumentSettings(ICommandArgumentSettings settings)
    {
      if (settings == null)
        throw new ArgumentNullException("settings");

      CommandArgumentSettingsList.Add(settings);
    }

    /// <summary>
    /// Gets the CommandLine (CmdML) singleton.
    /// </summary>
    /// <param name="commandLineArguments">Command line argument array.</param>
    /// <returns>
    /// The CommandLine (CmdML) singleton containing the parsed command line options.
    /// </returns>
    /// <exception cref="CommandLineArgumentValueInvalidException">
    /// When a command line argument contains an invalid value.
    /// </exception>
    public ICmdML GetCmdML(string[] commandLineArguments)
    {
      // Each call builds a new parser from the current settings list, so settings added after one
      // call only take effect on the next call.
      CommandLineParser = CommandLineParserFactory.Create(CommandArgumentSettingsList, commandLineArguments);

      ICmdMLFileManager CmdMLFileManager = CmdMLFileManagerFactory.Create();
      // A CmdML file given with the CmdML flag is read; otherwise the singleton is read.
      string CmdMLFileName               = GetCmdMLFileNameFromCommandLineArguments(CommandLineParser);
      ICmdML CmdMLFile                   = string.IsNullOrEmpty(CmdMLFileName) ? CmdMLFileManager.ReadSingleton(ApplicationName) : CmdMLFileManager.ReadFile(CmdMLFileName, ApplicationName);

      // Options are updated in place on the object that was read, and that same object is
      // returned, so every holder of it sees the command line values.
      UpdateCmdMLWithCommandLineValues(CommandLineParser, CmdMLFile);

      return CmdMLFile;
    }

    /// <summary>
    /// Takes the CommandLine (CmdML) singleton and updates all of its options with the parsed arguments from
    /// the <see cref="ApplicationCommandLineParser"/>.
    /// </summary>
    /// <exception cref="CommandLineArgumentValueInvalidException">
    /// When a command line argument contains an invalid value.
    /// </exception>
    /// <param name="CommandLineParser">The instance of the command line parser.
    /// This instance is used to populate the CmdMLFile.</param>
    /// <param name="CmdMLFile">The CmdMLFile singleton whose options will be updated.</param>
    private void UpdateCmdMLWithCommandLineValues(IApplicationCommandLineParser CommandLineParser, ICmdML CmdMLFile)
    {
      ICommandSettingProcessor processor = new CommandSettingProcessor(CommandLineParser, CmdMLFile);

      // Settings are processed in list order, and the first invalid value throws, which leaves
      // earlier options already changed on the singleton.
      foreach (ICommandArgumentSettings settings in CommandArgumentSettingsList)
      {
        processor.ProcessCommandArguments(settings);
      }
    }

    /// <summary>
    /// Determines the CmdML script file name from the command line.
    /// </summary>
    /// <param name="commandLineParser">The command line parser.</param>
    /// <returns>
    /// The CmdML Script file name if passed via the command line; string.Empty if not specified.
    /// </returns>
    private string GetCmdMLFileNameFromCommandLineArguments(IApplicationCommandLineParser commandLineParser)
    {
      string CmdMLFileToUse = string.Empty;
      CmdMLFileValidator validator = new CmdMLFileValidator(commandLineParser);
      // Whenever the flag carries a value, CmdMLFileName throws FileNotFoundException if that file
      // does not exist, so the name is never returned unchecked.
      if (validator.HasCmdMLSpecified())
      {
        CmdMLFileToUse = validator.CmdMLFileName;
      }

      return CmdMLFileToUse;
    }

    /// <summary>
    /// Gets the parsed command line settings.
    /// </summary>
    /// <value>
    /// The parsed command line settings.
    /// </value>
    public ICommandLineParser ParsedCommandLineArgs
    { 
      get
      {
        // This is only usable after GetCmdML has run; before that CommandLineParser is null.
        return CommandLineParser.ParsedCommandLineArgs;
      }
    }

    /// <summary>
    /// Gets all command argument settings.
    /// </summary>
    /// <value>
    /// All command argument settings.
    /// </value>
    public ReadOnlyCollection<ICommandArgumentSettings> AllCommandArgumentSettings
    {
      get
      {
        // The wrapper shows the live list, so settings added later appear in it, while callers
        // cannot change the list through it.
        return new ReadOnlyCollection<ICommandArgumentSettings>(CommandArgumentSettingsList);
      }
    }
  }
}
