using System;
using System.Globalization;
using System.Xml.XPath;

namespace IXVIVEL.XidML
{
	/// <summary>
	/// Properties element of a STANAG 3910 package; every change is copied into the parent
	/// component.
	/// </summary>
	internal class STANAG3910PackageProperties : XidMLObject, Packages.ISTANAG3910PackageProperties
	{
		#region constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="STANAG3910PackageProperties"/> class.
		/// </summary>
		internal STANAG3910PackageProperties()
		{

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="STANAG3910PackageProperties"/> class.
		/// </summary>
		/// <param name="xml">The XML.</param>
		internal STANAG3910PackageProperties(String xml)
		{
			InitialiseWithXML(xml);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="STANAG3910PackageProperties"/> class.
		/// </summary>
		/// <param name="navigator">The navigator.</param>
		internal STANAG3910PackageProperties(XPathNavigator navigator)
		{
			if (navigator == null)
			{
				throw new ArgumentNullException("navigator");
			}

			// The element must be named Properties.
			InitialiseWithNavigator(navigator, "Properties");
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="STANAG3910PackageProperties"/> class.
		/// </summary>
		/// <param name="rootXidMLNode">The root XidML node.</param>
		internal STANAG3910PackageProperties(IXidMLNode rootXidMLNode)
		{
			if (rootXidMLNode == null)
			{
				throw new ArgumentNullException("rootXidMLNode");
			}

			XPathNavigator navigator = ((XidMLNode)rootXidMLNode).RootNavigator;
			InitialiseWithNavigator(navigator, "Properties");
		}

		#endregion

		#region ISTANAG3910PackageProperties custom
		
		/// <summary>
		/// Gets or Sets the physical address.
		/// </summary>
		/// <returns></returns>
		/// <remarks>The physical address must be supplied in hexadecimal.</remarks>
		public int PhysicalAddress
		{
			get
			{
				return GetPhysicalAddress();
			}
			set
			{
				SetPhysicalAddress(value);
			}
		}

		/// <summary>
		/// Gets or Sets the physical address as string.
		/// </summary>
		/// <returns></returns>
		/// <remarks>The physical address must be supplied in hexadecimal.</remarks>
		public string PhysicalAddressAsString
		{
			get
			{
				return GetPhysicalAddressAsString();
			}
			set
			{
				SetPhysicalAddressAsString(value);
			}
		}

		#endregion

		#region impl
		/// <summary>
		/// Updates this instance.
		/// </summary>
		internal virtual void Update()
		{
			// With no parent component a change stays only in this object.
			if (GetParentComponent() != null)
			{
				UpdateComponentNavigator(GetParentComponent());
			}
		}

		/// <summary>
		/// Updates the navigator.
		/// </summary>
		protected virtual void UpdateComponentNavigator(IFtiComponent component)
		{
			if (component == null)
			{
				throw new ArgumentNullException("component");
			}

			IXidMLNode propertiesNode = GetRootXidMLNode();
			IXidMLNode componentNode = component.GetRootXidMLNode();

			string properties = "./Properties";
			IXidMLNode targetNode = componentNode.SelectSingleNode(properties);
			if (targetNode != null)
			{
				// Replaces the component's whole Properties element with this one, then refreshes
				// the component.
				targetNode.ReplaceSelf(propertiesNode);
				((FtiComponent)component).Update();
			}
			else
			{
				// The component has to contain a Properties element already; it is never created
				// here.
				throw new XidMLProcessingException(properties);
			}
		}
		#endregion

		#region private impl

		private void SetPhysicalAddressAsString(string value)
		{
			// Both null and empty throw ArgumentNullException.
			if (string.IsNullOrEmpty(value))
			{
				throw new ArgumentNullException("value");
			}
			IXidMLNode physicalAddressElementNode = GetNodeAtXPath("./PhysicalAddress");
			if (physicalAddressElementNode != null)
			{
				physicalAddressElementNode.Value = value;
				Update();
			}
			else
			{
				// The PhysicalAddress element has to exist already; it is never added.
				throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "'PhysicalAddress' element expected"));
			}
		}

		private void SetPhysicalAddress(int value)
		{
			// Stored as uppercase hex with no prefix, so 255 becomes "FF".
			SetPhysicalAddressAsString(value.ToString("X"));
		}

		private int GetPhysicalAddress()
		{
			// Read back as hex, so "FF" gives 255; a "0x" prefix or a non-hex value makes the
			// parse throw.
			return int.Parse(GetPhysicalAddressAsString(), System.Globalization.NumberStyles.HexNumber);
		}

		private string GetPhysicalAddressAsString()
		{
			return GetValueAtXPath("./PhysicalAddress");
		}
		#endregion
	}
}
