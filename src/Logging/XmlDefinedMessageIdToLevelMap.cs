using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace IXVIVEL.Logging
{
  /// <summary>
  /// An implementation of <see API="T:IMessageIdToLevelMap"/> that is initialised
  /// from an XML <see API="T:XmlNode"/>.
  /// </summary>
  /// <example>
  /// <code source="..\Source\Test Code\MessageIdToLevelMapFixture.cs"
  /// lang="cs" region="XmlDefinedMessageIdToLevelMapExample"
  /// title="Creating a message ID to level map defined in an XML document">
  /// </code>
  /// </example>
  public sealed class XmlDefinedMessageIdToLevelMap : IMessageIdToLevelMap
  {
    #region Constants

    /// <summary>
    /// Integer ids are turned into keys with this format, e.g. 42 with "d8" gives "00000042", so
    /// XML codes must be written the same way to be found.
    /// </summary>
    private const string DefaultFormat  = "d8";
    private const string Unknown        = "<unknown>";
    #endregion
    #region Construction

    /// <summary>
    /// Create a new instance of the <see cref="XmlDefinedMessageIdToLevelMap" />
    /// class.
    /// </summary>
    /// <param name="node">
    /// The <see cref="XContainer"/> to be used to initialise this instance.
    /// </param>
    /// <exception cref="ArgumentException"><pr>node</pr> is <see
    /// langword="null"/>.</exception>
    /// <seealso cref="BuildCollection(XContainer)"/>
    public XmlDefinedMessageIdToLevelMap(XContainer node)
      : this(node, DefaultFormat)
    {
    }

    /// <summary>
    /// Create a new instance of the <see cref="XmlDefinedMessageIdToLevelMap" />
    /// class.
    /// </summary>
    /// <param name="node">
    /// The <see cref="XContainer"/> to be used to initialise this instance.
    /// </param>
    /// <param name="format">
    /// The format to apply to the message ids when converting from the supplied
    /// integer values.
    /// </param>
    /// <exception cref="ArgumentException"><pr>node</pr> is <see
    /// langword="null"/>.</exception>
    /// <exception cref="ArgumentException"><pr>format</pr> is <see
    /// langword="null"/> or <see cref="string.Empty"/>.</exception>
    /// <seealso cref="BuildCollection(XContainer)"/>
    public XmlDefinedMessageIdToLevelMap(XContainer node, string format)
      : this(BuildCollection(node), format)
    {
    }

    /// <summary>
    /// Create a new instance of the <see cref="XmlDefinedMessageIdToLevelMap" />
    /// class.
    /// </summary>
    /// <param name="assembly">
    /// An <see cref="Assembly"/> object
    /// </param>
    /// <param name="name">The name of the manifest resource being requested.</param>
    /// <exception cref="ArgumentException"><pr>assembly</pr> is <see
    /// langword="null"/>.</exception>
    /// <seealso cref="BuildCollection(XContainer)"/>
    public XmlDefinedMessageIdToLevelMap(Assembly assembly, string name)
      : this(assembly, name, DefaultFormat)
    {
    }

    /// <summary>
    /// Create a new instance of the <see cref="XmlDefinedMessageIdToLevelMap" />
    /// class.
    /// </summary>
    /// <param name="assembly">
    /// An <see cref="Assembly"/> object
    /// </param>
    /// <param name="name">The name of the manifest resource being requested.</param>
    /// <param name="format">
    /// The format to apply to the message ids when converting from the supplied
    /// integer values.
    /// </param>
    /// <exception cref="ArgumentException"><pr>assembly</pr> is <see
    /// langword="null"/>.</exception>
    /// <exception cref="ArgumentException"><pr>format</pr> is <see
    /// langword="null"/> or <see cref="string.Empty"/>.</exception>
    /// <seealso cref="BuildCollection(XContainer)"/>
    public XmlDefinedMessageIdToLevelMap(Assembly assembly, string name, string format)
      : this(BuildNode(assembly, name), format)
    {
    }

    /// <summary>
    /// Create a new instance of the <see cref="XmlDefinedMessageIdToLevelMap" />
    /// class.
    /// </summary>
    /// <param name="nodes">
    /// An <see cref="ICollection{T}"/> containing the <see cref="XContainer"/>
    /// objects to be used to initialise this instance.
    /// </param>
    /// <exception cref="ArgumentException"><pr>nodes</pr> is <see
    /// langword="null"/> or empty.</exception>
    public XmlDefinedMessageIdToLevelMap(ICollection<XContainer> nodes)
      : this(nodes, DefaultFormat)
    {
    }

    /// <summary>
    /// Create a new instance of the <see cref="XmlDefinedMessageIdToLevelMap" />
    /// class.
    /// </summary>
    /// <param name="nodes">
    /// An <see cref="ICollection{T}"/> containing the <see cref="XContainer"/>
    /// objects to be used to initialise this instance.
    /// </param>
    /// <param name="format">
    /// The format to apply to the message ids when converting from the supplied
    /// integer values.
    /// </param>
    /// <exception cref="ArgumentException"><pr>nodes</pr> is <see
    /// langword="null"/> or empty.</exception>
    /// <exception cref="ArgumentException"><pr>format</pr> is <see
    /// langword="null"/> or <see cref="string.Empty"/>.</exception>
    public XmlDefinedMessageIdToLevelMap(ICollection<XContainer> nodes, string format)
    {
      // An empty collection is rejected, but null entries inside it are skipped below.
      Validator.Validate(nodes, false, "nodes");
      Validator.Validate(format, false, "format");

      m_aMessageIdToLevelMap  = new Dictionary<string, Level>();
      m_sFormat               = format;

      string  sMessageId;
      string  sLevelName;
      int     iValue;

      foreach (XContainer Node in nodes)
      {
        if (Node == null)
        {
          continue;
        }
        foreach (var Element in Node.Descendants("MessageLevel"))
        {
          // Each MessageLevel element gives the code from its MessageCode attribute and the
          // numeric level from its text; a non-integer text throws.
          sMessageId = (string) Element.Attribute("MessageCode");
          sLevelName = (string) Element.Attribute("LevelName");
          iValue     = (int)    Element;

          // Without a level name the number is matched to a standard level; with a name a new
          // level is always created, even for a standard value.
          if (string.IsNullOrEmpty(sLevelName))
            m_aMessageIdToLevelMap.Add(sMessageId, GetLevelForValue(iValue));
          else
            m_aMessageIdToLevelMap.Add(sMessageId, CreateLevel(iValue, sLevelName));
        }
      }
    }

    /// <summary>
    /// Create a new instance of the <see cref="XmlDefinedMessageIdToLevelMap" />
    /// class.
    /// </summary>
    /// <param name="manifestResources">
    /// An <see cref="ICollection{T}"/> containing the <see cref="IManifestResourceInfo"/>
    /// objects to be used to initialise this instance.
    /// </param>
    /// <exception cref="ArgumentException"><pr>manifestResources</pr> is <see
    /// langword="null"/> or empty.</exception>
    public
    XmlDefinedMessageIdToLevelMap(ICollection<IManifestResourceInfo> manifestResources)
      : this(manifestResources, DefaultFormat)
    {
    }

    /// <summary>
    /// Create a new instance of the <see cref="XmlDefinedMessageIdToLevelMap" />
    /// class.
    /// </summary>
    /// <param name="manifestResources">
    /// An <see cref="ICollection{T}"/> containing the <see cref="IManifestResourceInfo"/>
    /// objects to be used to initialise this instance.
    /// </param>
    /// <param name="format">
    /// The format to apply to the message ids when converting from the supplied
    /// integer values.
    /// </param>
    /// <exception cref="ArgumentException"><pr>manifestResources</pr> is <see
    /// langword="null"/> or empty.</exception>
    /// <exception cref="ArgumentException"><pr>format</pr> is <see
    /// langword="null"/>.</exception>
    public
    XmlDefinedMessageIdToLevelMap(ICollection<IManifestResourceInfo> manifestResources,
                                  string format)
      : this(BuildCollection(manifestResources), format)
    {
    }
    #endregion

    #region Utility

    private static Level CreateLevel(int value, string name)
    {
      Validator.Validate(name, false, "name");

      return new Level(value, name);
    }

    private static XContainer BuildNode(Assembly assembly, string name)
    {
      Validator.Validate(assembly, "assembly");
      Validator.Validate(name, false, "name");

      // A missing resource name gives a null stream, which makes the reader creation fail.
      return XDocument.Load(XmlReader.Create(assembly.GetManifestResourceStream(name)));
    }

    private static ICollection<XContainer> BuildCollection(XContainer node)
    {
      Validator.Validate(node, "node");

      return new List<XContainer> {node};
    }

    private static
    ICollection<XContainer> BuildCollection(ICollection<IManifestResourceInfo>
                                                                    manifestResources)
    {
      Validator.Validate(manifestResources, false, "manifestResources");
      
      var nodes = new List<XContainer>();
      // Each resource is loaded in collection order, and a failure on any one stops construction.
      foreach (var info in manifestResources)
        nodes.Add(BuildNode(info.Assembly, info.Name));

      return nodes;
    }

    private static Level GetLevelForValue(int value)
    {
      if (value == Level.Debug.Value)         return Level.Debug;
      if (value == Level.Information.Value)   return Level.Information;
      if (value == Level.Warning.Value)       return Level.Warning;
      if (value == Level.Error.Value)         return Level.Error;

      // Values not matching a standard level become a new level named "<unknown>" with that value.
      return CreateLevel(value, Unknown);
    }
    #endregion

    #region IMessageIdToLevelMap Members

    /// <summary>
    /// Get the <see cref="Level"/> of the log message associated with the supplied
    /// message ID.
    /// </summary>
    /// <param name="key">The ID of the message being requested.</param>
    /// <returns>
    /// The <see cref="Level"/> associated with <pr>key</pr>.
    /// </returns>
    /// <exception cref="System.Collections.Generic.KeyNotFoundException"><pr>key</pr>
    /// is not contained in this map.</exception>
    /// <exception cref="System.FormatException">The format for the data in
    /// <pr>key</pr> is invalid.</exception>
    public Level GetLevel(int key)
    {
      // The format can throw FormatException if it is not a valid integer format string.
      string sKey = key.ToString(m_sFormat, CultureInfo.InvariantCulture);

      return GetLevel(sKey);
    }

    /// <summary>
    /// Get the <see cref="Level"/> of the log message associated with the supplied
    /// message ID.
    /// </summary>
    /// <param name="key">The ID of the message being requested.</param>
    /// <returns>
    /// The <see cref="Level"/> associated with <pr>key</pr>.
    /// </returns>
    /// <exception cref="System.Collections.Generic.KeyNotFoundException"><pr>key</pr>
    /// is not contained in this map.</exception>
    /// <exception cref="System.FormatException">The format for the data in
    /// <pr>key</pr> is invalid.</exception>
    public Level GetLevel(string key)
    {
      // Integer lookups pass through here after formatting, so an unpadded XML code is never found
      // by an integer id.
      if (m_aMessageIdToLevelMap.ContainsKey(key))
        return m_aMessageIdToLevelMap[key];
      throw new KeyNotFoundException("Failed to find the logging level for " +
                                     "message id " + key);
    }
    #endregion

    #region Member Data

    private Dictionary<string, Level> m_aMessageIdToLevelMap;
    private string                    m_sFormat;
    #endregion
  }
}
