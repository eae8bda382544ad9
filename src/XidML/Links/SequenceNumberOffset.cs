using System;
using System.Linq;
using System.Xml.XPath;

using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Builder;

using IXVIVEL.Common.DataTypes;
using IXVIVEL.XML;
using System.Globalization;

namespace IXVIVEL.XidML.Links
{
  internal class SequenceNumberOffset : XidMLObject, ISequenceNumberOffset
  {
    #region Constructors...
    /// <summary>
    /// Construct a sequence offset object..
    /// </summary>
    /// <param name="value">The value</param>
    internal SequenceNumberOffset(int value)
    {
      // Written with the current culture's integer formatting.
      string xml = string.Format("<SequenceNumber>{0}</SequenceNumber>", value.ToString() );
      this.InitialiseWithXML(xml);
    }

    /// <summary>
    /// Construct a sequence offset object.
    /// </summary>
    /// <param name="XML">The XML text for this object...</param>
    internal SequenceNumberOffset(string XML)
    {
      this.InitialiseWithXML(XML);
    }

    /// <summary>
    /// Construct a sequence offset object around a SequenceNumber xml element...
    /// </summary>
    /// <param name="navigator">The root navigator for the offset</param>
    internal SequenceNumberOffset(XPathNavigator navigator)
    {
      if (navigator == null)
      {
        throw new ArgumentNullException("navigator");
      }
      XMLNavigatorHelper helper = new XMLNavigatorHelper();
      helper.SaveState(navigator);
      // Only a SequenceNumber element is accepted; any other root element throws.
      if (navigator.Name != "SequenceNumber")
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
    internal SequenceNumberOffset(IXidMLNode rootXidMLNode)
    {
      if (rootXidMLNode == null)
      {
        throw new ArgumentNullException("rootXidMLNode");
      }
      // Get the proper navigator
      XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;
      XMLNavigatorHelper helper = new XMLNavigatorHelper();
      helper.SaveState(navigator);
      if (navigator.Name != "SequenceNumber")
      {
        throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture, "Not a 'Properties' element"));
      }
      this.InitialiseWithXML(navigator.OuterXml);
      helper.ResetState(navigator);

    }
    #endregion Constructors...

    #region ISequenceNumberOffset methods...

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
    public int Value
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

    #endregion ISequenceNumberOffset methods...

    #region Private methods...
    /// <summary>
    /// Get the sequence value as a string...
    /// </summary>
    /// <returns>The value as a string...</returns>
    private string GetValueAsString()
    {
      return GetValueAtXPath(".");
    }

    /// <summary>
    /// Get the sequence value as an integer...
    /// </summary>
    /// <returns>The integer value...</returns>
    private int GetValue()
    {
      // Parsed with the current culture; empty or non-numeric text throws FormatException.
      return Int32.Parse(GetValueAsString());
    }

    /// <summary>
    /// Set the value of the element...
    /// </summary>
    /// <param name="value">The offset value...</param>
    private void SetValue(int value)
    {
      // Written with the current culture, read back the same way by GetValue.
      GetRootXidMLNode().Value = value.ToString();
    }
    #endregion Private methods...
  }
}
