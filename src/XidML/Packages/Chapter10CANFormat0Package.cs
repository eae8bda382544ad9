using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Packages;
using System.Xml.XPath;


namespace IXVIVEL.XidML.Packages
{
	//****************************************************************************
	//****************************************************************************
	#region CAN Format 0
	internal class Chapter10CANFormat0Package : Chapter10PackageBase, IChapter10CANFormat0Package
	{
		#region Constructors/Distructors
		/// <summary>
		/// Creates an Chapter 10 CAN Format 0 package using default settings
		/// </summary>
		/// <param name="version">The XidML version to adhere to</param>
		internal Chapter10CANFormat0Package(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(version)
		{
			//Get the xbdl xml from the custom data descriptors 
			string defaultXML = mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(PackageTypes.IRIG106Ch10CANFormat0).GetDefaultXML();

			// The base constructor runs first; this call then initialises from the descriptor XML
			// fetched above.
			InitialiseWithXML(defaultXML);
		}

		/// <summary>
		/// Creates a package using the specified root element name and component name
		/// </summary>
		internal Chapter10CANFormat0Package(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: 
			base(rootElementName, componentName, version)
		{
		}

		/// <summary>
		/// Creates a new package using the specified root navigator
		/// </summary>
		/// <param name="RootNavigator">The root navigator</param>
		/// <param name="version">The XidML version to adhere to</param>
		internal Chapter10CANFormat0Package(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(RootNavigator, version)
		{
		}

		/// <summary>
		/// Creates a new package using the specified XML string and version
		/// </summary>
		/// <param name="version">The XidML version to adhere to</param>
		/// <param name="xmlFragment">The XML to base this package on</param>
		internal Chapter10CANFormat0Package(string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(xmlFragment, version)
		{
		}
		#endregion
	}
	#endregion
}
