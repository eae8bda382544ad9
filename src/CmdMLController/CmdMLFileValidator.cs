using System;
using IXVIVEL.Utilities.CommandLine;

namespace IXVIVEL.CmdMLController
{
  /// <summary>
  /// Determines whether the user has asked for the use of an CmdML file.
  /// </summary>
  /// <remarks>
  /// The Command Line Parser logic handles this case internally, however, this logic was decoupled
  /// so that potential subclassing techniques could later be used without some complex re-write.
  /// </remarks>
  internal class CmdMLFileValidator
  {
    /// <summary>
    /// Holds the command line parser that is queried for the CmdML file.
    /// </summary>
    IApplicationCommandLineParser CommandLineParser;

    /// <summary>
    /// Constructs an object using a supplied <see cref="ApplicationCommandLineParser"/>.
    /// </summary>
    /// <exception cref="ArgumentNullException">
    /// If the command line parser passed is null.
    /// </exception>
    /// <param name="commandLineParser">The parsed command line.</param>
    public CmdMLFileValidator(IApplicationCommandLineParser commandLineParser)
    {
      if (commandLineParser == null)
        throw new ArgumentNullException("commandLineParser");

      CommandLineParser = commandLineParser;
    }

    /// <summary>
    /// Determines if the user has asked for an CmdML file via the command line.
    /// </summary>
    /// <returns>
    /// True if the command line specified a specific CmdML file; otherwise, false.
    /// </returns>
    public bool HasCmdMLSpecified()
    {
      // Returns true only when the flag carries a value, because HasCommandLineArgument checks the
      // value count.
      return CommandLineParser.HasCommandLineArgument(CommandLineArgumentConstants.CmdMLFileShort);
    }

    /// <summary>
    /// Gets the name of the specified CmdML file.
    /// </summary>
    /// <value>The name of the CmdML file.</value>
    public string CmdMLFileName
    {
      get
      {
        IFlagProperties file = CommandLineParser[CommandLineArgumentConstants.CmdMLFileShort];

        if(file.Args.Count > 0)
        {
          // Only the first value is used; any further values given to the flag are ignored.
          string cmdMLFile = file.Args[0];

          // The file must exist; otherwise, throw a file not found exception...
          if (!System.IO.File.Exists(cmdMLFile))
          {
            // A relative name is resolved against the current working directory and not against
            // the application path.
            throw new System.IO.FileNotFoundException(cmdMLFile);
          }

          return cmdMLFile;
        }
        else throw new System.IO.FileNotFoundException();
      }
    }
  }
}
