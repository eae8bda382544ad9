namespace IXVIVEL.Utilities.CommandLine
{
  /// <summary>
  /// The form in which a flag was given on the command line.
  /// </summary>
  public enum FormUsed
  {
    ShortForm,
    LongForm
  }
}
