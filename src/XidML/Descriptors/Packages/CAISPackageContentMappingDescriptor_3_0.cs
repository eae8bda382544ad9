namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the CAIS Package Content Mapping Descriptor Format XML Descriptor version 3.0.
	/// </summary>
	internal class CAISPackageContentMappingDescriptor_3_0
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// A CAIS mapping holds only a parameter reference and no location element, unlike the
			// ARINC and CAN mappings.
			string strDefaultXML = "<Mapping>";
				strDefaultXML += PackageParameterReferenceDescriptor_3_0.GetDefaultXML();
				     strDefaultXML += "</Mapping>";
				return strDefaultXML;
		}
	}
}
