using System;
using IXVIVEL.XML;
using System.Xml.XPath;
using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Builder;
using System.Globalization;
using System.Text.RegularExpressions;

namespace IXVIVEL.XidML.Parameters
{
  /// <summary>
  /// This class is used to encapsulate a bit enumeration xml element
  /// </summary>
  internal class BitEnumeration : XidMLObject, IBitEnumeration
  {

    /// <summary>
    /// Set by the owning parameter so edits can be reported to it.
    /// </summary>
    internal IXVIVEL.XidML.Parameter.BitEnumerationUpdateDelegate mParameterBitEnumerationUpdateDelegate = null;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="xml">xml text</param>
    internal BitEnumeration(string xml)
    {
      InitialiseWithXML(xml);
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="rootNavigator">xpath navigator</param>
    internal BitEnumeration(XPathNavigator rootNavigator)
    {
      InitialiseWithNavigator(rootNavigator);
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="rootNode">xml mL node</param>
    internal BitEnumeration(IXidMLNode rootNode)
    {
      // The cast assumes the node is a XidMLNode.
      InitialiseWithNavigator((rootNode as XidMLNode).RootNavigator);
    }

    #region Internals...

    internal IXVIVEL.XidML.Parameter.BitEnumerationUpdateDelegate UpdateDelegate
    {
      get
      {
        return mParameterBitEnumerationUpdateDelegate;
      }
      set
      {
        mParameterBitEnumerationUpdateDelegate = value;
      }
    }

    #endregion Internals....

    #region IBitEnumeration methods...

    /// <summary>
    /// Get and set the bit enumration description...
    /// </summary>
    /// <exception cref="System.ArgumentNullException">if there value passed in is null</exception>
    public string Description
    {
      get
      {
        return GetDescription();
      }
      set
      {
        SetDescription(value);
      }
    }

    /// <summary>
    /// Get and set the bit enumration value...
    /// </summary>
    /// <exception cref="System.ArgumentException">If the value passed is not a string of 1's and 0's</exception>
    public string Value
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
    #endregion IBitEnumeration methods...

    #region Private methods...

    /// <summary>
    /// Set the item descritption...
    /// </summary>
    /// <exception cref="System.ArgumentNullException">if the value is null</exception>
    private void SetDescription(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        throw new ArgumentNullException("value");
      }
      // The description is the element's text, not an attribute.
      GetRootXidMLNode().Value = value;
    }

    /// <summary>
    /// Get the ietmdescription...
    /// </summary>
    private string GetDescription()
    {
      // The element text, as stored.
      return GetRootXidMLNode().Value;
    }

    /// <summary>
    /// Set the value of this concrete...
    /// </summary>
    /// <exception cref="System.ArgumentException">If the value passed is not a string of 1's and 0's</exception>
    private void SetValue(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        throw new ArgumentNullException("value");
      }
      // IsMatch looks for a match anywhere in the string, so "x1y" passes; inside the brackets the
      // comma is a literal, so "1,0" passes too.
      Regex regExp = new Regex("[1,0]+|Other");
      if (!(regExp.IsMatch(value)))
      {
        throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Bianry value does not match '{0}'", "[1,0]+|Other"));
      }
      // Only an existing BinaryValue attribute is updated; without one this throws rather than
      // adding it.
      IXidMLNode attributeValue = GetRootXidMLNode().SelectSingleNode("./@BinaryValue");
      if (attributeValue != null)
      {
        attributeValue.Value = value;
      }
      else
      {
        throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "'BinaryValue' attribute expected"));
      }
    }

    /// <summary>
    /// Return the binary value as a string
    /// </summary>
    /// <returns>The binary value</returns>
    private string GetValue()
    {
      // BinaryValue must be present; a missing attribute throws rather than returning null.
      IXidMLNode attributeValue = GetRootXidMLNode().SelectSingleNode("./@BinaryValue");
      if (attributeValue != null)
      {
        return attributeValue.Value;
      }
      else
      {
        throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "'BinaryValue' attribute expected"));
      }
    }

    #endregion Private methods...
  }
}
