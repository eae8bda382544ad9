using System.Xml.XPath;

using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Builder;

using IXVIVEL.Common.DataTypes;
using IXVIVEL.XML;
using System.Globalization;


namespace IXVIVEL.XidML.Packages.RS_232
{
  /// <summary>
  /// Class for handling HEX serial data, based on the ISP XML element
  /// </summary>
  internal class HexValue : PatternValueBase , IHexValue
  {

    #region Constructors...

    /// <summary>
    /// Construct an hex pattern value...
    /// </summary>
    /// <param name="xml">The .NET XML</param>
    internal HexValue(string xml)
      : base(xml)
    { }

    /// <summary>
    /// Construct an hex pattern value...
    /// </summary>
    /// <param name="navigator">The root node navigator.</param>
    internal HexValue(XPathNavigator navigator)
      : base(navigator)
    { }

    /// <summary>
    /// Construct an hex pattern value...
    /// </summary>
    /// <param name="rootXidMLNode">The root node navigator.</param>
    internal HexValue(IXidMLNode rootXidMLNode)
      : base(rootXidMLNode)
    { }
    #endregion Constructors...

    #region IHexValue methods...
    /// <summary>
    /// Get the value as a numeric HEX value...
    /// </summary>
    public int Value
    {
      // The stored hex text is parsed on every read; nothing is cached.
      get
      {
        return GetValue();
      }
    }
    #endregion IHexValue methods...
    #region Private methods...
    /// <summary>
    /// Get the value as a HEX number...
    /// </summary>
    int GetValue()
    {
      // HexNumber takes digits only, no "0x" prefix; for example "1A" gives 26. Empty or non-hex
      // text throws FormatException and over 8 digits throws OverflowException.
      return int.Parse(this.ValueAsString, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
    }
    #endregion Private...
  }
}
