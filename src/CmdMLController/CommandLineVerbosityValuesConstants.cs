namespace IXVIVEL.CmdMLController
{
  /// <summary>
  /// Encapsulates the values that the verbosity command line argument is allowed to be set to by the application.
  /// </summary>
  public static class CommandLineVerbosityValuesConstants
  {
    /// <value>
    /// Command line value for High Verbosity (e.g., H).
    /// </value>
    public static readonly string High = "H";

    /// <value>
    /// Command line value for Low Verbosity (e.g., L).
    /// </value>
    public static readonly string Low = "L";

    /// <value>
    /// Command line value for Medium Verbosity (e.g., M).
    /// </value>
    public static readonly string Medium = "M";
  }
}
