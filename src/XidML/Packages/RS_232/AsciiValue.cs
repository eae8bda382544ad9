using System.Xml.XPath;

using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Builder;

using IXVIVEL.Common.DataTypes;
using IXVIVEL.XML;


namespace IXVIVEL.XidML.Packages.RS_232
{
  /// <summary>
  /// Class for handling ASCII serial data, based on the ISP XML element
  /// </summary>
  internal class AsciiValue : PatternValueBase , IAsciiValue
  {

    #region Constructors...

    /// <summary>
    /// Construct an ASCII pattern value...
    /// </summary>
    /// <param name="xml">The .NET XML</param>
    internal AsciiValue(string xml)
      : base(xml)
    { }

    /// <summary>
    /// Construct an ASCII pattern value...
    /// </summary>
    /// <param name="navigator">The root node navigator.</param>
    internal AsciiValue(XPathNavigator navigator)
      : base(navigator)
    { }

    /// <summary>
    /// Construct an ASCII pattern value...
    /// </summary>
    /// <param name="rootXidMLNode">The root node navigator.</param>
    internal AsciiValue(IXidMLNode rootXidMLNode)
      : base(rootXidMLNode)
    { }
    #endregion Constructors...

    #region IAsciiValue methods...
    /// <summary>
    /// Get the value as an ASCII string...
    /// </summary>
    public string Value
    {
      get
      {
        // The text is returned as stored, with no conversion.
        return GetValue();
      }
    }
    #endregion IAsciiValue methods...
    #region Private methods...
    /// <summary>
    /// Get the value as an ASCII string...
    /// </summary>
    string GetValue()
    {
      // This is the text of the last child element of the pattern.
      return this.ValueAsString;
    }
    #endregion Private...
  }
}
