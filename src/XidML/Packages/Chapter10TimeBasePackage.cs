using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.SchemaDefaults;
using System.Xml.XPath;


namespace IXVIVEL.XidML.Packages
{
	//****************************************************************************
	//****************************************************************************
	#region Time Base Package (Ch 4)
	internal abstract class Chapter10TimeBasePackage : Chapter10PackageBase, IChapter10TimeBasePackage
	{
		/// <summary>
		/// This is called from the base constructor, before the derived constructor body runs, so
		/// an override must not rely on fields that the derived constructor sets.
		/// </summary>
		protected abstract string GetXmlString();
		#region Constructors/Distructors
		/// <summary>
		/// Creates an Chapter 10 TimeBase package using default settings
		/// </summary>
		/// <param name="version">The XidML version to adhere to</param>
		internal Chapter10TimeBasePackage(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(version)
		{
			//Get the xml from the derived class
			string xml = GetXmlString();

			//Initialise with the default XML
			InitialiseWithXML(xml);
		}

		/// <summary>
		/// Creates a package using the specified root element name and component name
		/// </summary>
		internal Chapter10TimeBasePackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: 
			base(rootElementName, componentName, version)
		{
		}

		/// <summary>
		/// Creates a new package using the specified root navigator
		/// </summary>
		/// <param name="RootNavigator">The root navigator</param>
		/// <param name="version">The XidML version to adhere to</param>
		internal Chapter10TimeBasePackage(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(RootNavigator, version)
		{
		}

		/// <summary>
		/// Creates a new package using the specified XML 
		/// </summary>
		/// <param name="version">The XidML version to adhere to</param>
		/// <param name="xmlFragment">The XML to base this package on</param>
		internal Chapter10TimeBasePackage(string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(xmlFragment, version)
		{
		}
		#endregion
	}
	#endregion
}
