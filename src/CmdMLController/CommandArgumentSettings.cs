using System;
using System.Collections.Generic;
using IXVIVEL.CmdMLController.Exceptions;

namespace IXVIVEL.CmdMLController
{
  /// <summary>
  /// Concrete implementation of the <see cref="ICommandArgumentSettings"/> interface.
  /// </summary>
  /// <remarks>
  /// <para>
  /// This class will handle all command line values from a single argument family.  A family
  /// may be thought of as a named operational state that members of the family are toggling
  /// at some given time in order to keep the system in valid state space.  For example, the 
  /// verbosity family may have command line values of High, Medium, or Low as family members 
  /// representing the valid operational state space of the verbosity for the system.
  /// </para>
  /// <para>
  /// Furthermore, members of a family within the state space have a one-to-one correspondence 
  /// between the command line argument used and the equivalent option use in the CmdML.  
  /// In other words, given a command line argument, the equivalent CmdML command argument can be 
  /// looked up in a one-to-one correspondence manner.
  /// </para>
  /// </remarks>
  public class CommandArgumentSettings : ICommandArgumentSettings
  {
    /// <summary>
    /// Constructs a new object using the specified parameters.
    /// </summary>
    /// <exception cref="CountOfCommandLineValuesDoNotMatchException">
    /// When the count of the <paramref name="commandLineValues"/> is not equal to 
    /// the count of the <paramref name="cmdMLValues"/>.
    /// </exception>
    /// <exception cref="CmdMLValueInvalidException">
    /// When the <paramref name="cmdMLDefaultValue"/> is not one of the <paramref name="cmdMLValues"/>.
    /// </exception>
    /// <exception cref="ArgumentNullException">
    /// When either the <paramref name="commandLineShortFormFlag"/> or
    /// when either the <paramref name="commandLineLongFormFlag"/> or
    /// when either the <paramref name="cmdMLOptionName"/> or
    /// when either the <paramref name="commandLineValues"/> or
    /// when either the <paramref name="cmdMLValues"/> or
    /// when either the <paramref name="cmdMLDefaultValue"/> is null or empty.
    /// </exception>
    /// <param name="commandLineShortFormFlag">The short form version of the command line flag.</param>
    /// <param name="commandLineLongFormFlag">The long form version of the command line flag.</param>
    /// <param name="cmdMLOptionName">The name of the CmdML option.</param>
    /// <param name="writeWhenEmptyFlag">if set to <c>true</c> then if the variable is empty in the CmdML when 
    /// the CmdML is generated then it will be written.</param>
    /// <param name="commandLineValues">The original command line values.</param>
    /// <param name="cmdMLValues">The CmdML values.</param>
    /// <param name="cmdMLDefaultValue">The CmdML default value.</param>
    public CommandArgumentSettings(
      string              commandLineShortFormFlag,
      string              commandLineLongFormFlag,
      string              cmdMLOptionName,
      bool                writeWhenEmptyFlag,
      IList<string>       commandLineValues,
      IList<string>       cmdMLValues,
      string              cmdMLDefaultValue
      )
    {
      if (string.IsNullOrEmpty(commandLineShortFormFlag))
        throw new ArgumentNullException("commandLineShortFormFlag");

      if (string.IsNullOrEmpty(commandLineLongFormFlag))
        throw new ArgumentNullException("commandLineLongFormFlag");

      if (string.IsNullOrEmpty(cmdMLOptionName))
        throw new ArgumentNullException("cmdMLOptionName");

      if (commandLineValues == null)
        throw new ArgumentNullException("commandLineValues");

      if (cmdMLValues == null)
        throw new ArgumentNullException("cmdMLValues");

      if (string.IsNullOrEmpty(cmdMLDefaultValue))
        throw new ArgumentNullException("cmdMLDefaultValue");

      // The two lists are paired by index: the command line value at position i maps to the CmdML
      // value at position i, so their counts must match.
      if (commandLineValues.Count != cmdMLValues.Count)
        throw new CountOfCommandLineValuesDoNotMatchException();

      // The default is checked against the CmdML values and not the command line values, because
      // the default is written directly into the CmdML without any mapping.
      if(!cmdMLValues.Contains(cmdMLDefaultValue))
        throw new CmdMLValueInvalidException(cmdMLDefaultValue);

      CommandLineShortFormFlag  = commandLineShortFormFlag;
      CommandLineLongFormFlag   = commandLineLongFormFlag;
      CmdMLOptionName           = cmdMLOptionName;
      WriteWhenEmptyFlag        = writeWhenEmptyFlag;
      CommandLineValues         = commandLineValues;
      CmdMLValues               = cmdMLValues;
      CmdMLDefaultValue         = cmdMLDefaultValue;
    }

    /// <summary>
    /// Constructs a new object using the specified parameters.
    /// Sets the <see cref="WriteWhenEmptyFlag"/> flag to true.
    /// </summary>
    /// <exception cref="CountOfCommandLineValuesDoNotMatchException">
    /// When the count of the <paramref name="commandLineValues"/> is not equal to 
    /// the count of the <paramref name="cmdMLValues"/>.
    /// </exception>
    /// <exception cref="CmdMLValueInvalidException">
    /// When the <paramref name="cmdMLDefaultValue"/> is not one of the <paramref name="cmdMLValues"/>.
    /// </exception>
    /// <exception cref="ArgumentNullException">
    /// When either the <paramref name="commandLineShortFormFlag"/> or
    /// when either the <paramref name="commandLineLongFormFlag"/> or
    /// when either the <paramref name="cmdMLOptionName"/> or
    /// when either the <paramref name="commandLineValues"/> or
    /// when either the <paramref name="cmdMLValues"/> or
    /// when either the <paramref name="cmdMLDefaultValue"/> is null or empty.
    /// </exception>
    /// <param name="commandLineShortFormFlag">The short form version of the command line flag.</param>
    /// <param name="commandLineLongFormFlag">The long form version of the command line flag.</param>
    /// <param name="cmdMLOptionName">The name of the CmdML option.</param>
    /// <param name="commandLineValues">The original command line values.</param>
    /// <param name="cmdMLValues">The CmdML values.</param>
    /// <param name="cmdMLDefaultValue">The CmdML default value.</param>
    public CommandArgumentSettings(
      string        commandLineShortFormFlag,
      string        commandLineLongFormFlag,
      string        cmdMLOptionName,
      IList<string> commandLineValues,
      IList<string> cmdMLValues,
      string        cmdMLDefaultValue
      )
      : this(commandLineShortFormFlag, commandLineLongFormFlag, cmdMLOptionName, true, commandLineValues, cmdMLValues, cmdMLDefaultValue)
    {
    }

    /// <summary>
    /// Constructs an object for a command line argument that accepts any value and
    /// performs no value mapping in the CmdML.
    /// </summary>
    /// <param name="commandLineShortFormFlag">The short form version of the command line flag.</param>
    /// <param name="commandLineLongFormFlag">The long form version of the command line flag.</param>
    /// <param name="cmdMLOptionName">The corresponding CmdML file option name.</param>
    /// <param name="writeWhenEmptyFlag">Signifies whether to write when empty (true) or not (false).</param>
    public CommandArgumentSettings(string commandLineShortFormFlag, string commandLineLongFormFlag, string cmdMLOptionName, bool writeWhenEmptyFlag)
    {
      if (string.IsNullOrEmpty(commandLineShortFormFlag))
        throw new ArgumentNullException("commandLineShortFormFlag");

      if (string.IsNullOrEmpty(commandLineLongFormFlag))
        throw new ArgumentNullException("commandLineLongFormFlag");

      if (string.IsNullOrEmpty(cmdMLOptionName))
        throw new ArgumentNullException("cmdMLOptionName");

      // Empty lists mark a free form argument: IsValidCommandLineArgument then accepts anything
      // and GetEquivalentCmdMLValue returns the input unchanged.
      CommandLineValues         = new List<string>();
      CmdMLValues               = new List<string>();
      // No default is checked here, so with writeWhenEmptyFlag set to true an absent flag writes
      // an empty option value.
      CmdMLDefaultValue         = "";

      CommandLineShortFormFlag  = commandLineShortFormFlag;
      CommandLineLongFormFlag   = commandLineLongFormFlag;
      CmdMLOptionName           = cmdMLOptionName;
      WriteWhenEmptyFlag        = writeWhenEmptyFlag;
    }

    /// <summary>
    /// Gets the short form command line flag.
    /// </summary>
    public string CommandLineShortFormFlag { get; private set; }

    /// <summary>
    /// Gets the long form command line flag.
    /// </summary>
    public string CommandLineLongFormFlag { get; private set; }

    /// <summary>
    /// Gets the command line values.
    /// </summary>
    public IList<string> CommandLineValues { get; private set; }

    /// <summary>
    /// Gets the name of the CmdML option.
    /// </summary>
    public string CmdMLOptionName { get; private set; }

    /// <summary>
    /// Gets the CmdML values.
    /// </summary>
    public IList<string> CmdMLValues { get; private set; }

    /// <summary>
    /// Gets the CmdML default value.
    /// </summary>
    public string CmdMLDefaultValue { get; private set; }

    /// <summary>
    /// Gets the write when empty flag.
    /// </summary>
    public bool WriteWhenEmptyFlag { get; private set; }

    /// <summary>
    /// Gets the equivalent CmdML value.
    /// </summary>
    /// <exception cref="ArgumentNullException">When the specified <paramref name="commandLineArgument"/> is null or empty.</exception>
    /// <param name="commandLineArgument">The command line argument.</param>
    /// <returns>
    /// The CmdML equivalent to the command line value for this argument.
    /// If no equivalence exists, the original value will be returned.
    /// </returns>
    public string GetEquivalentCmdMLValue(string commandLineArgument)
    {
      if (string.IsNullOrEmpty(commandLineArgument))
        throw new ArgumentNullException("commandLineArgument");

      string EquivalentCmdMLValue = commandLineArgument;
      // With no mapping lists the value passes through as given; for example "C:\\a.txt" stays
      // "C:\\a.txt".
      if (CmdMLValues.Count > 0)
      {
        // The match is exact and case sensitive under List IndexOf, so "h" finds no entry and
        // comes back as "h" rather than as "High".
        int    ArgumentIndex        = CommandLineValues.IndexOf(commandLineArgument);
        // An unknown value is returned unchanged, so callers should check
        // IsValidCommandLineArgument first when the lists are not empty.
        if (ArgumentIndex >= 0)
               EquivalentCmdMLValue = CmdMLValues[ArgumentIndex];
      }

      return EquivalentCmdMLValue;
    }

    /// <summary>
    /// Returns true if the there are no valid command line arguments specified or
    /// if the specified <paramref name="commandLineArgument"/> is in the member <see cref="CommandLineValues"/>.  
    /// Returns false if there is a list of valid command line arguments specified
    /// and the specifed <paramref name="commandLineArgument"/> is not in the list.
    /// </summary>
    /// <param name="commandLineArgument">The command line argument.</param>
    /// <returns>
    /// True where the argument is in the list of valid command line arguments or there is no list of valid command line arguments; otherwise, false.
    /// </returns>
    public bool IsValidCommandLineArgument(string commandLineArgument)
    {
      bool IsValidCommandArgument = true;
      if (CommandLineValues.Count > 0)
      {
        // The match is case sensitive, so for verbosity "H" is valid and "h" is not.
        IsValidCommandArgument = CommandLineValues.Contains(commandLineArgument);
      }

      return IsValidCommandArgument;
    }
  }
}
