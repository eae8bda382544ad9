using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XidML.SchemaDefaults;
using System.Xml.XPath;


namespace IXVIVEL.XidML.Packages
{
	//****************************************************************************
	//****************************************************************************
	#region Analog Format 1
	internal class Chapter10AnalogFormat1Package : Chapter10PackageBase, IChapter10AnalogFormat1Package
	{
		#region Constructors/Distructors
		/// <summary>
		/// Creates an Chapter 10 Analog Format 1 package using default settings
		/// </summary>
		/// <param name="version">The XidML version to adhere to</param>
		internal Chapter10AnalogFormat1Package(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(version)
		{
			// Get the xbdl xml from the custom data descriptors 
			string defaultXml = mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(PackageTypes.IRIG106Ch10Analogformat1).GetDefaultXML();

			// The base constructor has already run its own initialisation; this call then
			// initialises from the Analog Format 1 descriptor XML.
			InitialiseWithXML(defaultXml);
		}

		/// <summary>
		/// Creates a package using the specified root element name and component name
		/// </summary>
		internal Chapter10AnalogFormat1Package(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: 
			base(rootElementName, componentName, version)
		{
		}

		/// <summary>
		/// Creates a new package using the specified root navigator
		/// </summary>
		/// <param name="RootNavigator">The root navigator</param>
		/// <param name="version">The XidML version to adhere to</param>
		internal Chapter10AnalogFormat1Package(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(RootNavigator, version)
		{
		}

		/// <summary>
		/// Creates a new package using the specified XML string and version
		/// </summary>
		/// <param name="version">The XidML version to adhere to</param>
		/// <param name="xmlFragment">The XML to base this package on</param>
		internal Chapter10AnalogFormat1Package(string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(xmlFragment, version)
		{
		}
		#endregion
	}
	#endregion
}
