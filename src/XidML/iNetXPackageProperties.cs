using System;
using IXVIVEL.XidML.Packages;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using System.Globalization;


namespace IXVIVEL.XidML
{
  /// <summary>
  /// Implements the IiNetXPackageProperties interface.
  /// </summary>
  abstract class iNetXPackageProperties : XidMLObject, IiNetXPackageProperties
  {
    #region Construction

    /// <summary>
    /// Initialises the iNetXPackageProperties with default values.
    /// </summary>
    internal iNetXPackageProperties()
    {
		}


    /// <summary>
    /// Initialises the iNetXPackageProperties with the XML string.
    /// </summary>
    /// <param name="xml"></param>
    internal iNetXPackageProperties( string xml )
    {
			InitialiseWithXML( xml );
		}


    /// <summary>
    /// Initialises the iNetXPackageProperties with the XML navigator.
    /// </summary>
    /// <param name="navigator"></param>
    internal iNetXPackageProperties( XPathNavigator navigator )
    {
      if (navigator == null)
			{
        throw (new ArgumentNullException("navigator"));
      }            
      InitialiseWithNavigator(navigator, "Properties");
    }
  
    /// <summary>
    /// Initialises the iNetXPackageProperties with form an IXidMLNode.
    /// </summary>
    /// <param name="rootXidMLNode"></param>
    internal iNetXPackageProperties(IXidMLNode rootXidMLNode)
    {
      if (rootXidMLNode == null)
      {
        throw (new ArgumentNullException("rootXidMLNode"));
      }
      // The cast assumes a XidMLNode; any other IXidMLNode implementation gives a null here.
      XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;
      InitialiseWithNavigator(navigator, "Properties");
    }

    #endregion
    #region IiNetXPackageProperties Members

    public string StreamID
    {
      #region Get

      get
      {
        return GetStreamID();
      }

      #endregion

      #region Set

      set
      {
        SetStreamID(value);
      }

      #endregion
    }

    #endregion


    /// <summary>
		/// Updates the XidMLObject representation of the document.
		/// </summary>
    internal virtual void Update()
		{
			// With no parent stored, edits stay in this object only.
			if(GetParentComponent() != null)
			{
				UpdateComponentNavigator(GetParentComponent() );
			}
		}

    /// <summary>
    /// Updates the component navigator.
    /// </summary>
    /// <param name="component"></param>
    protected virtual void UpdateComponentNavigator(IFtiComponent component) 
    {
			if(component == null)
			{
				throw (new ArgumentNullException("component"));
			}
			IXidMLNode propertyNavigator = GetRootXidMLNode();
			IXidMLNode componentNavigator = component.GetRootXidMLNode();
			IXidMLNode iNode;

			//Check if the node is in the Component Node.
			string XPathString = "./Properties";
			iNode = componentNavigator.SelectSingleNode(XPathString);

			//if Property is there replace it
			if(iNode != null)
			{
				// The parent's Properties element is replaced with this object's root, and then
				// the parent updates itself, so the change moves up the chain.
				iNode.ReplaceSelf( propertyNavigator );    
				((FtiComponent)component).Update();
			}
			else
			{
				// A parent without a Properties element throws, with the XPath as the message.
				throw (new XidMLProcessingException(XPathString));
			}
		}

    
    #region Private methods

    private void SetStreamID(string value)
    {
      // StreamID is read relative to the Properties element.
      IXidMLNode Node = GetNodeAtXPath("./StreamID");
      if (Node != null)
      {
        Node.Value = value;
        Update();
      }
      else
      {
        throw (new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, "'StreamID' element expected")));
      }
    }

    private string GetStreamID()
    {
      // The getter does not throw on a missing element, unlike SetStreamID.
      return GetValueAtXPath("./StreamID");
    }

    #endregion
  }
}
