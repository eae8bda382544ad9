using System;
using System.Collections.Generic;
using System.Text;
using IXVIVEL.Utilities.CommandLine;

namespace IXVIVEL.CmdMLController
{
  /// <summary>
  /// Concrete implementation of <see cref="IApplicationCommandLineParser"/> interface.
  /// </summary>
  /// <remarks>
  /// Provides a class that can parse the command line when the user starts the application at the command prompt.
  /// </remarks>
  public class ApplicationCommandLineParser : IApplicationCommandLineParser
  {
    /// <summary>
    /// Contains the expanded, interpreted, and indexed contents of the command line.
    /// </summary>
    private ICommandLineParser mCommandLineParser;

    /// <summary>
    /// Provides a builder that generates a string in the form "A:B:C:".
    /// </summary>
    private StringBuilder ShortFormArgumentBuilder;

    /// <summary>
    /// Provides a dynamic list of immutable strings which each must equate to the long form command line argument.
    /// </summary>
    private List<string> LongFormArgumentsList;

    /// <summary>
    /// Constructs an <see cref="IXVIVEL.CmdMLController.ApplicationCommandLineParser"/> object using the default constructor.
    /// </summary>
    public ApplicationCommandLineParser()
    {
      ShortFormArgumentBuilder = new StringBuilder();
      LongFormArgumentsList    = new List<string>();
    }

    /// <summary>
    /// Parses the command line.
    /// </summary>
    /// <param name="args">The raw command line parameter list.</param>
    public virtual void ParseCommandLine(string[] args)
    {
      // Definitions must all be added before this call; anything added afterwards is not seen
      // until ParseCommandLine runs again, because the parser is built from a snapshot of the
      // builder and list taken here.
      String ShortFormArguments       = ShortFormArgumentBuilder.ToString();
      String[] LongFormArgumentsArray = LongFormArgumentsList.ToArray();

      // The short form string lists every flag followed by a colon, for example "C:V:G:T:" for
      // four definitions, and the long form array holds the matching names in the same order.
      mCommandLineParser = new CommandLineParser(args, ShortFormArguments, LongFormArgumentsArray);
    }

    /// <summary>
    /// Indexer that returns entries to the parsed command line for this application.
    /// </summary>
    /// <param name="shortFormCommandLineArgument">The short form argument that corresponds to the desired parsed command line entry.</param>
    /// <returns>
    /// The corresponding entry to the parsed command line; null if not found.
    /// </returns>
    public IFlagProperties this[string shortFormCommandLineArgument]
    {
      get
      {
        // The indexer needs ParseCommandLine to have run first; before that mCommandLineParser is
        // null and any lookup fails.
        return mCommandLineParser[shortFormCommandLineArgument];
      }
    }

    /// <summary>
    /// Checks the validity of a supplied command line argument against <see cref="IXVIVEL.CmdMLController.ApplicationCommandLineParser.ParsedCommandLineArgs"/>.
    /// </summary>
    /// <param name="commandLineArgument">The short form command line argument to check against the configured standard command line arguments.
    /// For example:  -x, -y, or -z would be valid command line arguments.</param>
    /// <returns>
    /// True if the specified short form command line argument was specified on the command line; otherwise, false.
    /// </returns>
    public bool HasCommandLineArgument(string commandLineArgument)
    {
      if (string.IsNullOrEmpty(commandLineArgument))
        throw new ArgumentNullException("commandLineArgument");

      // This relies on the lookup returning an entry for every defined flag, so an undefined flag
      // gives a null property and the Args access fails.
      IFlagProperties property = this[commandLineArgument];
      // A flag counts as present only when it carried at least one value; a bare flag with no
      // value reads as absent.
      return property.Args.Count > 0;
    }

    /// <summary>
    /// Adds command line argument definitions to parse.
    /// </summary>
    /// <param name="shortFormArgument">The short form argument.</param>
    /// <param name="longFormArgument">The long form argument.</param>
    public void AddArgumentDefinitions(string shortFormArgument, string longFormArgument)
    {
      if (string.IsNullOrEmpty(shortFormArgument))
        throw new ArgumentNullException("shortFormArgument");

      if (string.IsNullOrEmpty(longFormArgument))
        throw new ArgumentNullException("longFormArgument");

      // The colon follows each short flag, so the position of a short form in the builder matches
      // the position of its long form in the list.
      ShortFormArgumentBuilder.Append(shortFormArgument + ":");
      LongFormArgumentsList.Add(longFormArgument);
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
        return mCommandLineParser;
      }
    }

  }
}
