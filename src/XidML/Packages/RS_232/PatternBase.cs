using System;
using System.Xml.XPath;

using IXVIVEL.XML;


namespace IXVIVEL.XidML.Packages.RS_232
{
  /// <summary>
  /// Base class for identification data ,based on the ISP XML element
  /// </summary>
  internal abstract class PatternBase : XidMLObject
  {
    #region Fields...

    /// <summary>
    /// Filled in by the owning sequence identifier so pattern edits can be reported back.
    /// </summary>
    internal RS232SequenceIdentifier.PatternUpdateDelegate mPatternUpdateDelegate = null;

    #endregion Fields...

    #region Constructors...

    /// <summary>
    /// Construct an identification pattern...
    /// </summary>
    /// <param name="xml">The .NET XML</param>
    internal PatternBase(string xml)
    {
      this.InitialiseWithXML(xml);
    }

    /// <summary>
    /// Construct an identification pattern...
    /// </summary>
    /// <param name="navigator">The root node navigator.</param>
    internal PatternBase(XPathNavigator navigator)
    {
      if (navigator == null)
      {
        throw new ArgumentNullException("navigator");
      }
      XMLNavigatorHelper helper = new XMLNavigatorHelper();
      // The navigator's position is saved and restored, so the caller's navigator ends where it
      // started.
      helper.SaveState(navigator);
      this.InitialiseWithXML(navigator.OuterXml);
      helper.ResetState(navigator);
    }

    /// <summary>
    /// Construct an identification pattern...
    /// </summary>
    /// <param name="rootXidMLNode">The root node.</param>
    internal PatternBase(IXVIVEL.XidML.IXidMLNode  rootXidMLNode)
    {
      if (rootXidMLNode == null)
      {
        throw new ArgumentNullException("rootXidMLNode");
      }
      // The cast assumes the node is a XidMLNode.
      XPathNavigator navigator = (rootXidMLNode as XidMLNode ).RootNavigator;
      XMLNavigatorHelper helper = new XMLNavigatorHelper();
      helper.SaveState(navigator);
      this.InitialiseWithXML(navigator.OuterXml);
      helper.ResetState(navigator);
    }

    #endregion Constructors...

    #region Internal methods...

    internal RS232SequenceIdentifier.PatternUpdateDelegate UpdateDelegate
    {
      get
      {
        return mPatternUpdateDelegate;
      }
      set
      {
        mPatternUpdateDelegate = value ;
      }
    }
    #endregion Internal methods....

    #region Implement HexDigits methods...

    /// <summary>
    /// Get and set the value as a string...
    /// </summary>
    public string ValueAsString
    {
      get
      {
        return GetValueAsString();
      }
      set
      {
        SetValueAsString(value);
      }
    }

    #endregion Implement HexDigits methods...

    #region Private methods...

    /// <summary>
    /// Get the value as a string...
    /// </summary>
    string GetValueAsString()
    {
      // The value is the text of the last child element, whatever its name; with no child elements
      // this fails.
      return GetNodeAtXPath("./*[last()]").Value ;
    }

    /// <summary>
    /// Set the value as a string...
    /// </summary>
    void SetValueAsString(string value)
    {
      // The write goes to that same last child, keeping reads and writes symmetric.
      GetNodeAtXPath("./*[last()]").Value = value;
    }
    #endregion Private methods...


  }
}
