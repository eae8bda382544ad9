using System;
using System.Xml.XPath;

using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Builder;

using IXVIVEL.XML;


using IXVIVEL.Common.DataTypes;
using IXVIVEL.Common.DataTypes.XidML;


namespace IXVIVEL.XidML.Parameters
{
  /// <summary>
  /// Internal concrete implementation of the IParameterReference interface
  /// </summary>
  internal class ParameterReference : XidMLObject, IParameterReference
  {
    #region Fields...

    /// <summary>
    /// Set by the owning instrument so name and attribute changes are reported to it.
    /// </summary>
    internal Instrumentation.Instrument.ParameterReferenceUpdateDelegate mParameterReferenceUpdateDelegate = null;

    #endregion Fields..

    #region Constructors...

    /// <summary>
    /// Construct a parameter reference .
    /// </summary>
    internal ParameterReference()
    {
      // Get a Parameter element...
      String parameterReference = mXidMLDescriptor.GetInstrumentDescriptor().GetParameterReferenceDescriptor().GetDefaultXML();
      this.InitialiseWithXML(parameterReference);
    }

    /// <summary>
    /// Construct a Parameter element wrapper around a Parameter xml element...
    /// </summary>
    /// <param name="xml">The .NET XML</param>
    internal ParameterReference(string xml)
    {
      this.InitialiseWithXML(xml);
    }

    /// <summary>
    /// Construct a Parameter element wrapper around a Parameter xml element...
    /// </summary>
    /// <param name="rootXidMLNode">The root node for the Parameter</param>
    internal ParameterReference(IXidMLNode rootXidMLNode)
    {
      if (rootXidMLNode == null)
      {
        throw new ArgumentNullException("rootXidMLNode");
      }
      XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;
      XMLNavigatorHelper helper = new XMLNavigatorHelper();
      helper.SaveState(navigator);
      // State is saved and restored around the read so the caller's navigator is left where it
      // was.
      this.InitialiseWithNavigator(navigator, "ParameterReference");
      helper.ResetState(navigator);
    }

    /// <summary>
    /// Construct a Parameter element wrapper around a Parameter xml element...
    /// </summary>
    /// <param name="rootNavigator">The root navigator for the Parameter</param>
    internal ParameterReference(XPathNavigator rootNavigator)
    {
      if (rootNavigator == null)
      {
        throw new ArgumentNullException("rootNavigator");
      }
      // This overload does not save and restore navigator state.
      this.InitialiseWithNavigator(rootNavigator);

    }

    #endregion Constructors...

    #region Internals...

    internal Instrumentation.Instrument.ParameterReferenceUpdateDelegate UpdateDelegate
    {
      get
      {
        return mParameterReferenceUpdateDelegate;
      }
      set
      {
        mParameterReferenceUpdateDelegate = value;
      }
    }

    #endregion Internals....

    #region IParameterReference methods...
    /// <summary>
    /// Get and/or set the parameter reference name...
    /// </summary>
    public string Name
    {
      get
      {
        return GetName();
      }
      set
      {
        SetName(value);
      }
    }


    /// <summary>
    /// Get and set the Parameter node VendorName...
    /// </summary>
    public string VendorName
    {
      get
      {
        return GetVendorName();
      }
      set
      {
        SetVendorName(value);
      }
    }

    /// <summary>
    /// Get and/or set the parameter reference Orientation...
    /// </summary>
    public ParameterDirection Orientation
    {
      get
      {
        return GetOrientation();
      }
      set
      {
        SetOrientation(value);
      }
    }

    /// <summary>
    /// Get a bool indicating if the ValueOrientation attribute exists...
    /// </summary>
    public bool HasValueOrientation
    {
      get
      {
        return OrientationExists();
      }
    }

    protected void SetOrientation(ParameterDirection value)
    {
      IXidMLNode root = GetRootXidMLNode();
      string orientationValueString = ParameterDirectionHelper.ConvertParameterDirectionValueToAString(value);

      // The attribute is updated if present, otherwise added, so it is never duplicated.
      IXidMLNode attributeNode = root.SelectSingleNode("./@Orientation");
      if (attributeNode != null)
      {
        // update it
        attributeNode.Value = orientationValueString;
      }
      else
      {
        // there is no such atribute...
        root.AddAttribute("Orientation", orientationValueString);

      }
      // The current name is passed because the name itself has not changed.
      this.Update(Name);
    }

    protected ParameterDirection GetOrientation()
    {
      // A missing attribute yields the schema default orientation.
      ParameterDirection orientation = SchemaDefaults.ParameterSchemaDefaults.Orientation;
      IXidMLNode attributeNode = GetRootXidMLNode().SelectSingleNode("./@Orientation");
      if (attributeNode != null)
      {
        orientation = ParameterDirectionHelper.ConvertParameterDirectionStringValueToEnumeratedValue(attributeNode.Value);
      }
      return orientation;
    }

    protected bool OrientationExists()
    {
      return GetRootXidMLNode().NodeExists("./@Orientation");
    }

    #endregion IParameterReference methods...

    #region Private methods...

    /// <summary>
    /// Get the referenced parameter name...
    /// </summary>
    private string GetName()
    {
      string name = null;
      // The name is the text of the root element itself.
      IXidMLNode nameNode = GetRootXidMLNode().SelectSingleNode(".");
      if (nameNode != null)
      {
        name = nameNode.Value;
      }
      return name;
    }

    /// <summary>
    /// Set the referenced parameter name...
    /// </summary>
    private void SetName(string name)
    {
      // Empty names are rejected as well as null.
      if (String.IsNullOrEmpty(name))
      {
        throw new ArgumentNullException("vendorName");
      }
      // The old name is read first so the parent can find the entry under its previous key.
      string oldName =  GetRootXidMLNode().Value;
      GetRootXidMLNode().Value = name;
      // Tell the parent there is an name change..
      Update(oldName);
    }


    /// <summary>
    /// Get the vendor name...
    /// </summary>
    private string GetVendorName()
    {
      string vendorName = null;
      IXidMLNode vendorNameNode = GetRootXidMLNode().GetAttribute("VendorName");
      if (vendorNameNode != null)
      {
        vendorName = vendorNameNode.Value;
      }
      return vendorName;
    }

    /// <summary>
    /// Set the vendor name...
    /// </summary>
    private void SetVendorName(string vendorName)
    {
      if (String.IsNullOrEmpty(vendorName))
      {
        throw new ArgumentNullException("vendorName");
      }
      GetRootXidMLNode().SetAttributeValue("VendorName", vendorName );
      // Tell the parent there is an name change..
      Update(Name);
    }



    /// <summary>
    /// Get the direction of a parameter...
    /// </summary>
    private ParameterDirection GetDirection()
    {
      ParameterDirection direction =  SchemaDefaults.ParameterSchemaDefaults.Orientation;
           IXidMLNode attributeNode = GetRootXidMLNode().GetAttribute("Orientation");
           if (attributeNode != null)
           {
        direction = ParameterDirectionHelper.ConvertParameterDirectionStringValueToEnumeratedValue(attributeNode.Value);
             }
            return direction;
    }

    /// <summary>
    /// Set the direction of a parameter...
    /// </summary>
    private void SetDirection(String orientation)
    {
      if (String.IsNullOrEmpty(orientation))
      {
        throw new ArgumentNullException("Orientation");
      }
      GetRootXidMLNode().SetAttributeValue("Orientation", orientation);
      // Tell the parent there is an name change..
      Update(Name);
    }

    /// <summary>
    /// Inform parent Instrument that there has been an parameter...
    /// </summary>
    private void Update(string parameterName)
    {
      // Without a delegate the change stays local to this XML and nothing is told.
      if (UpdateDelegate != null)
      {
        UpdateDelegate(parameterName , this);
      }
    }
    #endregion Private methods...
  }
}
