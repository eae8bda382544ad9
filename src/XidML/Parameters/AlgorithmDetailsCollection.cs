using System.Xml.XPath;

using IXVIVEL.XidML.Common;

using IXVIVEL.XidML.Descriptors.Builder;

using IXVIVEL.Common.DataTypes;


namespace IXVIVEL.XidML.Parameters
{
  /// <summary>
  /// A collection of algorithm details...
  /// </summary>
  internal class AlgorithmDetailsCollection :NamedItemCollection<IAlgorithmDetails>, IAlgorithmDetailsCollection
  {
    #region Constructors...


    /// <summary>
    /// Create a default instance of the collection...
    /// </summary>
    internal AlgorithmDetailsCollection()
      : base()
    { }

    /// <summary>
    /// Create a default instance of the collection...
    /// </summary>
    /// <param name="capacity">the default capacity of the collection</param>
    internal AlgorithmDetailsCollection(int capacity)
      : base(capacity)
    { }

    #endregion Constructors...
  }
}
