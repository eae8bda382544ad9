using System;
using System.Xml.XPath;
using System.Collections.Generic;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.Common.DataTypes;
namespace IXVIVEL.XidML
{
  /// <summary>
  /// Implementation of the <see cref="IiNetXPackageContentLocation"/> interface.
  /// </summary>
  class xNetPackageContentLocation : ParameterPackageContentLocation, IiNetXPackageContentLocation
  {
    /// <summary>
    /// The descriptor is created per instance from the factory, not taken from the inherited
    /// mXidMLDescriptor.
    /// </summary>
    private readonly IXidMLPackagePartDescriptor mXidMLPackagePartDescriptor = XidMLDescriptorFactory.Create().GetPackagePartDescriptor();

    /// <summary>
    /// Initialises the iNetX PackageContentLocation to default values.
    /// </summary>
    internal xNetPackageContentLocation() : base()
    {
      InitialiseWithXML(mXidMLPackagePartDescriptor.GetPackageContentLocationDescriptor(PackageTypes.xNet).GetDefaultXML());
    }
    
    
    /// <summary>
    /// Initialises the XidMLObject object from the string.
    /// </summary>
    /// <param name="xml">XidMLString</param>
    internal xNetPackageContentLocation( string xml )
    {
      // This constructor does not call the base constructor explicitly, so the default XML is not
      // loaded before this XML.
      InitialiseWithXML(xml);
    }
    
    
    /// <summary>
    /// Initialises the XidMLObject from the navigator object.
    /// </summary>
    /// <param name="navigator">XPathNavigator</param>
    internal xNetPackageContentLocation( XPathNavigator navigator )
    {
      if(navigator == null)
      {
        throw new ArgumentNullException("navigator");
      }
      
      XML.XMLNavigatorHelper helper = new XML.XMLNavigatorHelper();
      // The navigator's position is saved because Select and OuterXml are read from it, and the
      // caller's navigator is restored afterwards.
      helper.SaveState( navigator );          

      XPathNodeIterator iterator = navigator.Select(".");  
      
      // Only an element named Location is accepted; this reads iterator.Current without MoveNext,
      // so the check is on the iterator's start position.
      if(iterator.Count == 0 || iterator.Current.Name != "Location" )
      {
        throw new XidMLProcessingException();
      }

      helper.ResetState( navigator );
      
      InitialiseWithXML(navigator.OuterXml);

      // The position is restored a second time, so the caller gets the navigator back where it
      // started.
      helper.ResetState( navigator );      
    }
    
    
    #region Member
    /// <remarks/>
    public override IPackageCoordinate Offset
    {
      #region Get

      get
      {
       	// Offset returns null when neither Offset_Bits nor Offset_Bytes is present.
       	IPackageCoordinate result;
       	GetOffset(out result);
       	return result;
      }

      #endregion

      #region Set

      set
      {
        SetOffset(value);
      }

      #endregion
    }


    #endregion

    #region Interface Implemtation

    /// <summary>
    /// Sets Offset in Bytes.
    /// </summary>
    /// <param name="bytes">Int offset in bytes</param>
    public void SetOffset(int bytes)
    {
      // With coordinates present, only an existing Offset_Bytes is updated; a set that holds only
      // Offset_Bits throws.
      if(Coordinates.Count > 0)
      {
        if(Coordinates.ContainsKey("Offset_Bytes"))
        {
          Coordinates["Offset_Bytes"].Value = bytes.ToString();  
        }
        else
        {
          // The message names Offset_Bits although the check is for Offset_Bytes.
          throw (new XidMLProcessingException(String.Format(System.Globalization.CultureInfo.InvariantCulture, "'Offset_Bits' element expected")));
        }
      }
      else
      {
         // With no coordinates, an Offset_Bytes node is appended.
         AddNewOffset(new OffsetBytesPackageCoordinate( bytes ));
      }
    }

    /// <summary>
    /// Gets the IPackageCoordinate offset.
    /// </summary>
    /// <returns>IPackageCoordinate</returns>
    protected bool GetOffset(out IPackageCoordinate offset)
    {
      bool ok = true;
      // When both keys exist, Offset_Bits takes precedence over Offset_Bytes.
      if(Coordinates.ContainsKey("Offset_Bits"))
      {
        offset = Coordinates["Offset_Bits"]; 
      }
      else if(Coordinates.ContainsKey("Offset_Bytes"))
      {
        offset = Coordinates["Offset_Bytes"];
      }
      else
      {
        offset = null;
        return false;
      }
      return ok;
    }
    protected bool SetOffset( OffsetBitsPackageCoordinate Offset )
    {
      return SetOffset( (IPackageCoordinate) Offset );
    }

    protected bool SetOffset( OffsetWordsPackageCoordinate Offset )
    {
      return SetOffset( (IPackageCoordinate) Offset );
    }
    
    /// <summary>
    /// Sets the IPackageCoordinate offset in the object.
    /// </summary>
    /// <param name="newOffset">OffsetBitPackageCoordinate OR OffsetWordPackageCoordinate</param>
    /// <returns>bool</returns>
    protected bool SetOffset(IPackageCoordinate newOffset)
    {
      if(newOffset == null)
      {
        throw new ArgumentNullException("newOffset");
      }
      
      // Only bit or byte coordinates are accepted; anything else throws.
      bool isOffsetBits = (newOffset is OffsetBitsPackageCoordinate);
      bool isOffsetBytes = (newOffset is OffsetBytesPackageCoordinate);
      
      if(!isOffsetBits && !isOffsetBytes)
      {
        throw(new InvalidPackageCoordinateTypeException());
      }

      bool ok = true;

      IDictionary<string , IPackageCoordinate> coordinates = this.Coordinates;
      
      // The condition reads as Count == 0 || (no Bits && no Bytes), since && binds tighter than
      // ||.
      if(coordinates.Count == 0  || !coordinates.ContainsKey("Offset_Bits") && !coordinates.ContainsKey("Offset_Bytes"))
      {
        //if current ContentLocation isn't specified - Add offset into the XmlNode
        ok = AddNewOffset(newOffset);
      }
      else if(newOffset is OffsetBitsPackageCoordinate) 
      {
        if(coordinates.ContainsKey("Offset_Bits"))
        {
          //Update the offset Node
          IXidMLNode curNav = GetRootXidMLNode().SelectSingleNode("./Offset_Bits");
          IXidMLNode newNav = (newOffset as XidMLObject).GetRootXidMLNode();
          // The existing element in this location's XML is replaced; Coordinates is rebuilt
          // from the XML on each read.
          curNav.ReplaceSelf( newNav );          
          ok = true;
        }
        else
        {
          //Offset_Bytes is present then swap with Offset_Bits
          if(coordinates.ContainsKey("Offset_Bytes"))
          {
            //Update the offset Node
            IXidMLNode curNav = GetRootXidMLNode().SelectSingleNode("./Offset_Bytes");
            IXidMLNode newNav = (newOffset as XidMLObject).GetRootXidMLNode();
            curNav.ReplaceSelf( newNav );
            
            ok = true;
          }
          
        }
      }
      else if (newOffset is OffsetBytesPackageCoordinate)
      {
        
        if(coordinates.ContainsKey("Offset_Bytes"))
        {
          //Update the offset Node
          IXidMLNode curNav = GetRootXidMLNode().SelectSingleNode("./Offset_Bytes");
          IXidMLNode newNav = (newOffset as XidMLObject).GetRootXidMLNode();
          curNav.ReplaceSelf( newNav );
          
          ok = true;
        }
        else
        {
          //Offset_bits is present then swap to Offset_Bytes
          if(coordinates.ContainsKey("Offset_Bits"))
          {
            //Update the offset Node
            IXidMLNode curNav = GetRootXidMLNode().SelectSingleNode("./Offset_Bits");
            IXidMLNode newNav = (newOffset as XidMLObject).GetRootXidMLNode();
            curNav.ReplaceSelf( newNav );
            
            ok = true;
          }
        }
      }
      
      return ok;
    }

    /// <summary>
    /// Add the offset node to the XidMLObject and adds the coordinate to the collection.
    /// </summary>
    /// <param name="newOffset">IPackageCoordinate - OffsetBytePackageCoordinate OR OffsetWordPackageCoordinate</param>
    /// <returns>bool, </returns>
    protected bool AddNewOffset(IPackageCoordinate newOffset)
    {
      if(newOffset == null)
      {
        throw new ArgumentNullException("newOffset");
      }
      
      // The Name becomes both the XPath step and the dictionary key, so it must not be empty.
      if(newOffset.Name == null || newOffset.Name.Length == 0)
      {
        throw new InvalidPackageCoordinateNameException();
      }
      
      bool ok = false;

   
       //Get the root of the Property node.
      IXidMLNode curNav = this.GetRootXidMLNode();
      //Get the root of the incoming Property node.
      IXidMLNode newNav = (newOffset as XidMLObject).GetRootXidMLNode();
       
      
      //Check to see if the Offset is in this Node
      string XPathString = "./" + newOffset.Name;
      // An existing child of the same name is replaced rather than duplicated in the XML.
      IXidMLNode INode = curNav.SelectSingleNode(XPathString);
      
      if(INode != null)
      {
        INode.ReplaceSelf(newNav);
        ok = true;
      }
      else
      {
        curNav.AppendChild(newNav);
        ok = true;
      }
      
      if(ok)
      {
        // Coordinates is rebuilt from the XML on each read, so this entry lasts only for
        // this call; the XML above holds the offset.
        this.Coordinates[newOffset.Name] = newOffset;
      }
      
      return ok;
    }
    
    #endregion
  }
}
