using System.Xml.XPath;

using IXVIVEL.XidML.Common;

using IXVIVEL.XidML.Descriptors.Builder;

using IXVIVEL.Common.DataTypes;


namespace IXVIVEL.XidML.Parameters
{
  /// <summary>
  /// A concrete collection of parameters
  /// </summary>
  internal class ParameterCollection : NamedItemCollection<IParameter>, IParameterCollection
  {
    #region Constructors...


    /// <summary>
    /// Create a default instance of the collection...
    /// </summary>
    internal ParameterCollection()
      : base()
    { }

    /// <summary>
    /// Create a default instance of the collection...
    /// </summary>
    /// <param name="capacity">the default capacity of the collection</param>
    internal  ParameterCollection(int capacity)
      : base(capacity)
    { }

    #endregion Constructors...

  }
}
