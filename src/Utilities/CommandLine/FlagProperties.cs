using System.Collections.Generic;

namespace IXVIVEL.Utilities.CommandLine
{
  /// <summary>
  /// A structure that defines the properties of a flag.  These properties include:
  /// 
  /// Whether or not the flag has ever been detected in the argument array passed to this object;
  /// Whether or not the flag accepts arguments;
  /// Whether or not the flag has any arguments.
  /// 
  /// Flags may or may not have arguments.  When a flag does have arguments, the app based
  /// on this object is required to provide at least one argument per flag designated as using
  /// arguments.  Otherwise, an exception is thrown.
  /// </summary>
  public class FlagProperties : IFlagProperties
  {
    /// <summary>
    /// Every field except args starts at its default: false, null, and the default FormUsed.
    /// </summary>
    private bool isSet;
    private bool acceptsArgs;
    private bool hasLongForm;
    private string longForm;
    private List<string> args;
    private FormUsed formUsed;


    public FlagProperties()
    {
      // The argument list is created up front, so Args is never null even for a flag that never
      // appears.
      args = new List<string>();
    }

    public bool IsSet
    {
      get
      {
        return isSet;
      }
      // Only the parser in this assembly changes a flag's state. Callers see it read-only through
      // IFlagProperties.
      internal set
      {
        isSet = value;
      }
    }

    public bool AcceptsArgs
    {
      get
      {
        return acceptsArgs;
      }
      internal set
      {
        acceptsArgs = value;
      }
    }

    /// <summary>
    /// The live list is returned, so callers can modify the stored arguments.
    /// </summary>
    public IList<string> Args
    {
      get
      {
        return args;
      }
    }

    public bool HasLongForm
    {
      get
      {
        return hasLongForm;
      }
      internal set
      {
        hasLongForm = value;
      }
    }

    public string LongForm
    {
      get
      {
        return longForm;
      }
      internal set
      {
        longForm = value;
      }
    }

    /// <summary>
    /// This is only meaningful when IsSet is true; otherwise it holds the enum's default value.
    /// </summary>
    public FormUsed FormUsed
    {
      get
      {
        return formUsed;
      }
      internal set
      {
        formUsed = value;
      }
    }
  }
}
