using System;
using System.Linq;
using System.Xml.XPath;

using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Builder;

using IXVIVEL.Common.DataTypes;
using IXVIVEL.XML;
using System.Globalization;
using IXVIVEL.Localization;

namespace IXVIVEL.XidML.Links
{
  /// <summary>
  /// Wraps an Offset_uS element holding a time offset in microseconds.
  /// </summary>
  internal class MicroSecondOffset : XidMLObject, IMicroSecondOffset
  {
    #region Constructors...
    /// <summary>
    /// Construct a sequence offset object..
    /// </summary>
    /// <param name="value">The value</param>
    internal MicroSecondOffset(double value)
    {
      // The invariant format keeps the decimal separator a dot whatever the culture, so 2.5 is
      // written as "<Offset_uS>2.5</Offset_uS>".
      string xml = string.Format("<Offset_uS>{0}</Offset_uS>",LocalNumConverters.GetInvariantString(value) );
      this.InitialiseWithXML(xml);
    }

    /// <summary>
    /// Construct a sequence offset object.
    /// </summary>
    /// <param name="XML">The XML text for this object...</param>
    internal MicroSecondOffset(string XML)
    {
      this.InitialiseWithXML(XML);
    }

    /// <summary>
    /// Construct a sequence offset object around an Offset_uS xml element...
    /// </summary>
    /// <param name="navigator">The root navigator for the offset</param>
    internal MicroSecondOffset(XPathNavigator navigator)
    {
      if (navigator == null)
      {
        throw new ArgumentNullException("navigator");
      }
      XMLNavigatorHelper helper = new XMLNavigatorHelper();
      // The state is restored only on success; when the name check throws, the navigator is left
      // as the helper saved it.
      helper.SaveState(navigator);
      // Only an Offset_uS element is accepted; any other root element throws.
      if (navigator.Name != "Offset_uS")
      {
        throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture, "Not a 'Properties' element"));
      }
      this.InitialiseWithXML(navigator.OuterXml);
      helper.ResetState(navigator);
    }

    /// <summary>
    /// Construct a sequence offset object.
    /// </summary>
    /// <param name="rootXidMLNode">The node to build this object from...</param>
    internal MicroSecondOffset(IXidMLNode rootXidMLNode)
    {
      if (rootXidMLNode == null)
      {
        throw new ArgumentNullException("rootXidMLNode");
      }
      // Get the proper navigator
      XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;
      XMLNavigatorHelper helper = new XMLNavigatorHelper();
      helper.SaveState(navigator);
      if (navigator.Name != "Offset_uS")
      {
        throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture, "Not a 'Properties' element"));
      }
      this.InitialiseWithXML(navigator.OuterXml);
      helper.ResetState(navigator);

    }
    #endregion Constructors...

    #region IMicroSecondOffset methods...

    /// <summary>
    /// Get the value as a string in XidML format...
    /// </summary>
    public string ValueAsString
    {
      get
      {
        return GetValueAsString();
      }
    }

    /// <summary>
    /// Get and set the offset value...
    /// </summary>
    public double Value
    {
      get
      {
        return GetValue(); 
      }
      set
      {
        SetValue(value);
      }
    }

    #endregion IMicroSecondOffset methods...

    #region Private methods...
    /// <summary>
    /// Get the offset value as a string...
    /// </summary>
    /// <returns>The value as a string...</returns>
    private string GetValueAsString()
    {
      // The text of the element itself, as stored.
      return GetValueAtXPath(".");
    }

    /// <summary>
    /// Get the offset value as a double...
    /// </summary>
    /// <returns>The double value...</returns>
    private double GetValue()
    {
      // Parsed with the invariant culture to match the way it is written.
      return LocalNumConverters.GetDoubleFromInvariantString(GetValueAsString());
    }

    /// <summary>
    /// Set the value of the element...
    /// </summary>
    /// <param name="value">The offset value...</param>
    private void SetValue(double value)
    {
      // Written in invariant form, so reading it back gives the same double.
      GetRootXidMLNode().Value = LocalNumConverters.GetInvariantString(value);
    }
    #endregion Private methods...
  }
}
