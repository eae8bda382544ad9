using System.Collections.Generic;
using IXVIVEL.CmdMLController;

namespace IXVIVEL.CmdMLController
{
  /// <summary>
  /// Provides a factory that consolidates the construction <see cref="ICommandArgumentSettings"/> interface family members.
  /// </summary>
  public static class StandardCommandArgumentSettingsFactory
  {
    /// <value>
    /// Gets the command argument settings corresponding to the verbosity commannd line argument.
    /// </value>
    public static ICommandArgumentSettings CreateVerbosity
    {
      get
      {
        // Each call returns a new instance; command line "H", "M" and "L" map to "High", "Medium"
        // and "Low", and the default is "High".
        ICommandArgumentSettings args = 
          new CommandArgumentSettings
          (
            CommandLineArgumentConstants.VerbosityShort, 
            CommandLineArgumentConstants.VerbosityLong,
            "Verbosity",
            new List<string>(){CommandLineVerbosityValuesConstants.High, CommandLineVerbosityValuesConstants.Medium, CommandLineVerbosityValuesConstants.Low},
            new List<string>(){"High", "Medium", "Low"},
            "High"
          );

        return args;
      }
    }

    /// <value>
    /// Gets the command argument settings corresponding to the <see cref="CommandLineArgumentConstants.DisplayNextTimeShort"/>,
    /// which allows the user to set whether an CmdML tool, or other system execution, should display the execution output window or not.
    /// </value>
    public static ICommandArgumentSettings CreateDisplayNextTime
    {
      get
      {
        // "A", "P" and "N" map to "All", "Progress" and "None", and the default is "All".
        ICommandArgumentSettings args =
          new CommandArgumentSettings
          (
            CommandLineArgumentConstants.DisplayNextTimeShort,
            CommandLineArgumentConstants.DisplayNextTimeLong,
            "Display_Next_Time",
            new List<string>() { CommandLineDisplayNextTimeValuesConstants.All, CommandLineDisplayNextTimeValuesConstants.Progress, CommandLineDisplayNextTimeValuesConstants.None },
            new List<string>() {"All", "Progress", "None"},
            "All"
          );

        return args;
      }
    }

    /// <value>
    /// Gets the command argument settings corresponding to the <see cref="CommandLineArgumentConstants.TaskFileShort"/>,
    /// which allows the user to set the name and path of the task file to use... that is, if he doesn't want use the pre-specified name and path.
    /// </value>
    public static ICommandArgumentSettings CreateTaskFile
    {
      get
      {
        // The task file is free form, so any value is accepted, and WriteWhenEmptyFlag is false,
        // so no Task option is added when the flag is absent.
        ICommandArgumentSettings args =
          new CommandArgumentSettings
          (
            CommandLineArgumentConstants.TaskFileShort,
            CommandLineArgumentConstants.TaskFileLong,
            "Task",
            false
          );

        return args;
      }
    }
  }
}
