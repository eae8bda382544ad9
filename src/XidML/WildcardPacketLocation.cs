using System;
using System.Globalization;
using System.Xml.XPath;
using IXVIVEL.XML;
using IXVIVEL.XidML.Packages;
using IXVIVEL.Common.DataTypes;
using System.Net;

namespace IXVIVEL.XidML
{
	/// <summary>
	/// Summary description for WildcardPacketLocation.
	/// </summary>
	abstract class WildcardPacketLocation
		: XidMLObject
	{
		/// <summary>
		/// Called after every edit to the XML so the subclass can refresh whatever it holds from
		/// the node tree; each setter and the MAC add and remove call it last.
		/// </summary>
		internal abstract void Update();

		/// <summary>This constructor is for internal use only.
		/// It constructs an empty object which can be filled by factory methods.
		/// </summary>
		internal WildcardPacketLocation()
		{
		}

		/// <summary>This constructor is for internal use only.
		/// This constructor builds the object from XML.
		/// </summary>
		/// <param name="xml">The XML from which this object should be built</param>
		/// <exception cref="XidMLNodeIsItsOwnAncestorException">If the XML to be added
		/// is to be added in such a way that a node is added to itself, or one of
		/// its thus child nodes</exception> 
		internal WildcardPacketLocation(String xml)
		{
			InitialiseWithXML(xml);
		}

		/// <summary>This constructor is for internal use only. It builds the object
		/// from an XPathNavigator.</summary>
		/// <param name="navigator">An XPath navigator over the whole of the xidml
		/// that navigates to he node that is to be contained in this object.</param>
		internal WildcardPacketLocation(XPathNavigator navigator)
		{
			if (navigator == null)
			{
				throw new System.ArgumentNullException("navigator");
			}
			// The navigator belongs to the caller, so its position is saved and restored around
			// reading OuterXml.
			XMLNavigatorHelper navigationSaver = new XMLNavigatorHelper();
			// Save exact position of navigator on entry to this function
			navigationSaver.SaveState(navigator);
			InitialiseWithXML(navigator.OuterXml);

			navigationSaver.ResetState(navigator);
		}

		/// <summary>This constructor is for internal use only. It builds the object
		/// from an IRootXidMLNode.</summary>
		/// <param name="rootXidMLNode">The root XidML node around which this object
		/// is wrapped.</param>
		internal WildcardPacketLocation(IXidMLNode rootXidMLNode)
		{
			if (rootXidMLNode == null)
			{
				throw new System.ArgumentNullException("rootXidMLNode");
			}
			// The node must be an XidMLNode; the navigator at its root supplies the XML that is
			// copied in.
			XPathNavigator work = (rootXidMLNode as XidMLNode).RootNavigator;
			InitialiseWithXML(work.OuterXml);
		}

		/// <summary>Gets the interface of the IPAddress network location value
		/// of this network location. If there is no such value it returns null.
		/// </summary>
		public INetworkLocationValue IPAddress
		{
			get { return GetIPAddress();}
		}

		/// <summary>Method to set the IP address value of this object to the supplied string.
		/// The supplied string must confirm to the regular expression "\d+\.\d+\.\d+\.\d+" 
		/// otherwise a 
		/// NotAValidIPAddressException
		/// is thrown. Calling this method has the side effect of deleting any wild card 
		/// and Any settings that have previously been applied to this packet location.
		/// </summary>
		/// <param name="value">The string valued IP Address</param>
		public virtual void SetIPAddressValue(string value)
		{
			// Empty is rejected along with null, and both raise ArgumentNullException.
			if(String.IsNullOrEmpty(value))
			{
				throw new ArgumentNullException("value");
			}
			if(!NetworkLocationValueValidator.IsValidIPAddress(value))
			{
				throw new NotAValidIPAddressException("IP value does not match '[0,1,*]+'");
			}
			SetWildCardChildValue("IPAddress", "Value", value);
		}

		/// <summary>Method to set the IP address value of this object to the supplied IPAddress.
		/// Calling this method has the side effect of deleting any wild card 
		/// and Any settings that have previously been applied to this packet location.
		/// </summary>
		/// <param name="value">The IPAddress</param>
		public virtual void SetIPAddressValue(IPAddress value)
		{
			if(value == null)
			{
				throw new ArgumentNullException("value");
			}
			SetWildCardChildValue("IPAddress", "Value", value.ToString());
		}

		/// <summary>Method to set the IP address wild card value of this object to the supplied string.
		/// The IP address wild card must confirm to the regular expression "[0,1,*]+",
		/// otherwise a NotAValidWildcardValueException
		/// is thrown. Calling this method has the side effect of deleting any explicit
		/// IP address and Any settings that have previously been applied to this packet location.
		/// </summary>
		/// <param name="value">The string valued IP Address wild card</param>
		public virtual void SetIPAddressWildcard(string value)
		{
			if(String.IsNullOrEmpty(value))
			{
				throw new ArgumentNullException("value");
			}
			if(!NetworkLocationValueValidator.IsValidIPAddressWildCard(value))
			{
				throw new NotAValidWildcardValueException(String.Format(CultureInfo.InvariantCulture,"IP adress wild card does not match '[0,1,*]+'"));
			}
			SetWildCardChildValue("IPAddress", "Wildcard", value);
		}

		/// <summary>Method to set the IP address value of this object such that
		/// it will match any IP address. Any explicit IP address and 
		/// wild card IP address settings that have previously been applied to this packet location
		/// are removed by this method.</summary>
		public virtual void SetIPAddressAny()
		{
			// Any carries no text, so an empty string is written as its content.
			SetWildCardChildValue("IPAddress", "Any", "");
		}

		/// <summary>Method to set the Port value of this object to the supplied string.
		/// Calling this method has the side effect of deleting any wild card 
		/// and Any settings that have previously been applied to this packet location.
		/// </summary>
		/// <param name="value">The string valued network Port</param>
		public virtual void SetPortValue(string value)
		{
			if(String.IsNullOrEmpty(value))
			{
				throw new ArgumentNullException("value");
			}
			// The string is stored without any format check, unlike the IP and MAC setters.
			SetWildCardChildValue("Port", "Value", value);
		}

		/// <summary>Method to set the Port value of this object to the supplied integer.
		/// Calling this method has the side effect of deleting any wild card 
		/// and Any settings that have previously been applied to this packet location.
		/// </summary>
		/// <param name="value">The integer valued network Port</param>
		public virtual void SetPortValue(int value)
		{
			// Formatted with the current culture; for an int this only affects the sign of
			// negative numbers.
			SetWildCardChildValue("Port", "Value", value.ToString());
		}

		/// <summary>Method to set the network Port wild card value of this object to the supplied string.
		/// The network Port wild card must confirm to the regular expression "[0,1,*]+",
		/// otherwise a NotAValidWildcardValueException
		/// is thrown. Calling this method has the side effect of deleting any explicit
		/// network Port and Any settings that have previously been applied to this packet location.
		/// </summary>
		/// <param name="value">The string valued network Port wild card</param>
		public virtual void SetPortWildcard(string value)
		{
			if(String.IsNullOrEmpty(value))
			{
				throw new ArgumentNullException("value");
			}
			if(!NetworkLocationValueValidator.IsValidPortWildCard(value))
			{
				throw new NotAValidWildcardValueException(String.Format(CultureInfo.InvariantCulture,"Port adress wild card does not match '[0,1,*]+'"));
			}
			SetWildCardChildValue("Port", "Wildcard", value);
		}

		/// <summary>Method to set the network Port value of this object such that
		/// it will match any network Port. Any explicit network Port and 
		/// wild card network Port settings that have previously been applied to this packet location
		/// are removed by this method.</summary>
		public virtual void SetPortAny()
		{
			// Any carries no text, so an empty string is written as its content.
			SetWildCardChildValue("Port", "Any", "");
		}

		/// <summary>
		/// Keeps at most one child under the named element, so an element holds exactly one of
		/// Value, Wildcard or Any. Switching kind deletes the old child and appends the new one;
		/// setting the same kind only rewrites its text.
		/// </summary>
		private void SetWildCardChildValue(string wildCardElementName, string wildCardChildElementName, string value)
		{
			IXidMLNode existingNode = GetRootXidMLNode().SelectSingleNode(wildCardElementName);
			// The outer element is missing, so both it and its single child are created in one
			// chain.
			if(existingNode == null) // Create the IPAddress element
			{
				GetRootXidMLNode().AppendChild(wildCardElementName).AppendChild(wildCardChildElementName,value);
			}
			else // there is something
			{
				// Only the first child is examined; any later children are left in place.
				IXidMLNode currentChild = existingNode.SelectSingleNode("./*[1]");
                if (currentChild == null) // There is no child element at all so set it.
                {
					existingNode.AppendChild(wildCardChildElementName,value);
                }
                else // something's there. But is it the right thing?
                {
					// A child of another kind is replaced, not kept beside the new one, which is
					// what makes the setters clear earlier Wildcard or Any settings.
					if(currentChild.NodeName != wildCardChildElementName)
                    {
						currentChild.DeleteSelf();
						existingNode.AppendChild(wildCardChildElementName,value);
                    }
                    else
                    {
						currentChild.Value = value;
                    }
                }
			}
			Update();
		}

		/// <summary>Gets the interface to the network port value
		/// of this network location. If there is no such value it returns null.
		/// </summary>
		public INetworkLocationValue Port
		{
			get { return GetPort();}
			set{SetPort(value);}
		}

		public bool HasMACAddress
		{
			get {return GetHasMACAddress();}
		}

		public INetworkLocationValue MACAddress
		{
			get { return GetMACAddress();}
		}

		/// <summary>Creates a MAC Address in this XidML Node 
		/// based on the package descriptor.</summary>
		/// <returns>An INetworkLoacationValue interface of the MAC address</returns>
		/// <exception cref="MACAddressAlreadyExistsException">If there is already
		/// a MAC address in this node.</exception>
		public INetworkLocationValue AddMACAddress()
		{
			// Only one MACAddress element is allowed, so a second add is refused before anything
			// is changed.
			IXidMLNode rootNode = GetRootXidMLNode();
			if (rootNode.NodeExists("MACAddress"))
			{
				throw new MACAddressAlreadyExistsException();
			}
			// The new element is built from the package descriptor's default XML for the default
			// package type, not from a hard-coded string.
			IXidMLNode newNode = GetRootXidMLNode().AppendXMLTree(XidMLObject.mXidMLDescriptor.GetPackagePartDescriptor().GetMACAddressDescriptor(PackageTypes.xNet).GetDefaultXML());
			rootNode.AppendChild(newNode);
			Update();
			// Wraps the element's first child, for whichever of Value, Wildcard or Any the default
			// XML supplies.
			return GetNetworkPortValue(newNode.SelectSingleNode("./*"));
		}

		public void RemoveMACAddress()
		{
			// HasMACAddress needs a child under MACAddress, so an empty MACAddress element also
			// counts as absent here.
			if(!HasMACAddress)
			{
				throw new NonExistentMACAddressException();
			}
			GetRootXidMLNode().RemoveFirstMatchingNodeAtXPath("./MACAddress");
			Update();
		}

		/// <summary>Based on the supplied string this method constructs a value MAC address node
		/// in this MAC Addrss node. It does this by using the XidMLDescription to 
		/// establish the XML required to market the node.</summary>
		public virtual void SetMACAddressValue(string value)
		{
			if(String.IsNullOrEmpty(value))
			{
				throw new ArgumentNullException("value");
			}
			if(!NetworkLocationValueValidator.IsValidMACAddress(value))
			{
				throw new NotAValidMACAddressException(String.Format(CultureInfo.InvariantCulture,"IP value does not match '[0-9a-fA-F][0-9a-fA-F]-[0-9a-fA-F][0-9a-fA-F]-[0-9a-fA-F][0-9a-fA-F]-[0-9a-fA-F][0-9a-fA-F]-[0-9a-fA-F][0-9a-fA-F]-[0-9a-fA-F][0-9a-fA-F]'"));
			}
			// SetWildCardChildValue creates the MACAddress element when it is missing, so
			// AddMACAddress need not be called first.
			SetWildCardChildValue("MACAddress", "Value", value);
		}

		public virtual void SetMACAddressWildcard(string value)
		{
			if(String.IsNullOrEmpty(value))
			{
				throw new ArgumentNullException("value");
			}
			if(!NetworkLocationValueValidator.IsValidMACAddressWildCard(value))
			{
				throw new NotAValidWildcardValueException(String.Format(CultureInfo.InvariantCulture,"MAC adress wild card does not match '[0,1,*]+'"));
			}
			SetWildCardChildValue("MACAddress", "Wildcard", value);
		}

		public virtual void SetMACAddressAny()
		{
			// Any carries no text, so an empty string is written as its content.
			SetWildCardChildValue("MACAddress", "Any", "");
		}

		/// <summary>
		/// Returns null when there is no IPAddress element or it has no child.
		/// </summary>
		private INetworkLocationValue GetIPAddress()
		{
			IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./IPAddress/*");
			return GetNetworkIPAddressValue(node);
		}

		private void SetIPAddress(INetworkLocationValue value)
		{
			if(value.Type == NetworkLocationValueTypes.Value)
			{
				SetIPAddressValue(value.ValueAsString);
			}
			else if(value.Type == NetworkLocationValueTypes.Wildcard)
			{
				SetIPAddressValue(value.ValueAsString);
			}
			if(value.Type == NetworkLocationValueTypes.Any)
			{
				SetIPAddressValue(value.ValueAsString);
			}
			IXidMLNode rootNode = GetRootXidMLNode();
			IXidMLNode node = rootNode.SelectSingleNode("./IPaddress/*");
			if(node != null)
			{
				node.Value = value.ValueAsString;
			}
			else
			{
				throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "No 'IPAddress' node"));
			}
			Update();
		}

		private INetworkLocationValue GetPort() 
		{
			IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./Port/*");
			return GetNetworkPortValue(node);
		}

		/// <summary>
		/// Overwrites the text of whatever child Port holds, keeping its kind, and throws when Port
		/// has no child.
		/// </summary>
		private void SetPort(INetworkLocationValue value)
		{
			IXidMLNode rootNode = GetRootXidMLNode();
			IXidMLNode node = rootNode.SelectSingleNode("./Port/*");
			if(node != null)
			{
				node.Value = value.ValueAsString;
			}
			else
			{
				throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "No 'IPAddress' node"));
			}
			Update();
		}

		/// <summary>
		/// True only when MACAddress has at least one child element, not merely when the element
		/// exists.
		/// </summary>
		private bool GetHasMACAddress()
		{
			return GetRootXidMLNode().NodeExists("./MACAddress/*");
		}

		private INetworkLocationValue GetMACAddress()
		{
			IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./MACAddress/*");
			return GetNetworkMACAddressValue(node);
		}

		/// <summary>
		/// Only a Value child gets the IP-specific wrapper; Any and Wildcard get the plain one. A
		/// null node gives null, and any other element name throws.
		/// </summary>
		private static INetworkLocationValue GetNetworkIPAddressValue(IXidMLNode valueNode)
		{
			NetworkLocationValue networkLocationValue = null;
			if(valueNode != null)
			{
				string nodeName = valueNode.NodeName;
				if(nodeName.Equals("Value"))
				{
					networkLocationValue = new IPAddressNetworkLocationValue(valueNode);
				}
				else if(nodeName.Equals("Any"))
				{
					networkLocationValue = new NetworkLocationValue(valueNode);
				}
				else if(nodeName.Equals("Wildcard"))
				{
					networkLocationValue = new NetworkLocationValue(valueNode);
				}
				else
				{
					throw new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, "'Value', 'Wildcard' or 'Any' element expected"));
				}
			}
			return networkLocationValue;
		}

		/// <summary>
		/// Only a Value child gets the MAC-specific wrapper; Any and Wildcard get the plain one. A
		/// null node gives null, and any other element name throws.
		/// </summary>
		private static INetworkLocationValue GetNetworkMACAddressValue(IXidMLNode valueNode)
		{
			NetworkLocationValue networkLocationValue = null;
			if(valueNode != null)
			{
				string nodeName = valueNode.NodeName;
				if(nodeName.Equals("Value"))
				{
					networkLocationValue = new MACAddressNetworkLocationValue(valueNode);
				}
				else if(nodeName.Equals("Any"))
				{
					networkLocationValue = new NetworkLocationValue(valueNode);
				}
				else if(nodeName.Equals("Wildcard"))
				{
					networkLocationValue = new NetworkLocationValue(valueNode);
				}
				else
				{
					throw new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, "'Value', 'WildCard' or 'Any' element expected"));
				}
			}
			return networkLocationValue;
		}

		/// <summary>
		/// Ports have no specific wrapper, so all three kinds share the plain one. A null node
		/// gives null.
		/// </summary>
		private static INetworkLocationValue GetNetworkPortValue(IXidMLNode valueNode)
		{
			NetworkLocationValue networkLocationValue = null;
			if(valueNode != null)
			{
				string nodeName = valueNode.NodeName;
				if(nodeName.Equals("Value") || nodeName.Equals("Any") || nodeName.Equals("Wildcard"))
				{
					networkLocationValue = new NetworkLocationValue(valueNode);
				}
				else
				{
					throw new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, "'Value', 'Wildcard' or 'Any' element expected"));
				}
			}
			return networkLocationValue;
		}
	}
}
