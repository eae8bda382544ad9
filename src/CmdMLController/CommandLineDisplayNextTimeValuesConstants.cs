namespace IXVIVEL.CmdMLController
{
  /// <summary>
  /// Encapsulates the values that the GUI command line argument is allowed to be set to by the application.
  /// </summary>
  public static class CommandLineDisplayNextTimeValuesConstants
  {
    /// <value>
    /// Command line value for displaying all output in an CmdML output pane.
    /// </value>
    public static readonly string All = "A";

    /// <value>
    /// Command line value for displaying progress relevant information an CmdML output pane.
    /// </value>
    public static readonly string Progress = "P";

    /// <value>
    /// Command line value for not displaying an CmdML output pane.
    /// </value>
    public static readonly string None = "N";
  }
}
