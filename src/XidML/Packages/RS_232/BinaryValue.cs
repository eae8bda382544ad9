using System.Xml.XPath;

using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Builder;

using IXVIVEL.Common.DataTypes;
using IXVIVEL.XML;


namespace IXVIVEL.XidML.Packages.RS_232
{
  /// <summary>
  /// Class for handling binary serial data, based on the ISP XML element
  /// </summary>
  internal class BinaryValue : PatternValueBase , IBinaryValue
  {

    #region Constructors...

    /// <summary>
    /// Construct a binary pattern value...
    /// </summary>
    /// <param name="xml">The .NET XML</param>
    internal BinaryValue(string xml)
      : base(xml)
    { }

    /// <summary>
    /// Construct a binary pattern value...
    /// </summary>
    /// <param name="navigator">The root node navigator.</param>
    internal BinaryValue(XPathNavigator navigator)
      : base(navigator)
    { }

    /// <summary>
    /// Construct a binary pattern value...
    /// </summary>
    /// <param name="rootXidMLNode">The root node navigator.</param>
    internal BinaryValue(IXidMLNode rootXidMLNode)
      : base(rootXidMLNode)
    { }
    #endregion Constructors...

    #region IBinaryValue methods...
    /// <summary>
    /// Get the value as a binary string...
    /// </summary>
    public string Value
    {
      get
      {
        // The text is returned as stored, with no check that it holds only binary digits.
        return GetValue();
      }
    }
    #endregion IBinaryValue methods...
    #region Private methods...
    /// <summary>
    /// Get the value as a binary string...
    /// </summary>
    string GetValue()
    {
      // This is the text of the last child element of the pattern.
      return this.ValueAsString;
    }
    #endregion Private...
  }
}
