using System.Xml.XPath;


using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.SchemaDefaults;

namespace IXVIVEL.XidML.Packages
{
	//****************************************************************************
	//****************************************************************************
	#region MIL-STD 1553 Output Format (Format 1)
	internal class Chapter10MILSTD1553Format1Package : Chapter10PackageBase, IChapter10MILSTD1553Format1Package
	{
		#region Constructors/Distructors
		/// <summary>
		/// Creates an Chapter 10 MIL-STD 1553 Format 1 package using default settings
		/// </summary>
		/// <param name="version">The XidML version to adhere to</param>
		internal Chapter10MILSTD1553Format1Package(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(version)
		{
			// Get the xbdl xml from the custom data descriptors 
			string defaultXml = mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(PackageTypes.IRIG106Ch10MILSTD1553Format1).GetDefaultXML();

			// Initialise with the default XML
			InitialiseWithXML(defaultXml);
		}

		/// <summary>
		/// Creates a package using the specified root element name and component name
		/// </summary>
		internal Chapter10MILSTD1553Format1Package(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: 
			base(rootElementName, componentName, version)
		{
		}

		/// <summary>
		/// Creates a new package using the specified root navigator
		/// </summary>
		/// <param name="RootNavigator">The root navigator</param>
		/// <param name="version">The XidML version to adhere to</param>
		internal Chapter10MILSTD1553Format1Package(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(RootNavigator, version)
		{
		}

		/// <summary>
		/// Creates a new package using the specified XML string and version
		/// </summary>
		/// <param name="version">The XidML version to adhere to</param>
		/// <param name="xmlFragment">The XML to base this package on</param>
		internal Chapter10MILSTD1553Format1Package(string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(xmlFragment, version)
		{
		}
		#endregion
	}
	#endregion
}
