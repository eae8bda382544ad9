namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the Arinc 429 Word Package Content Mapping Descriptor Format XMLDescriptor version 3.0.
	/// </summary>
	internal class ARINC429WordPackageContentMappingDescriptor_3_0
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// The mapping wraps one parameter reference followed by one content location, in that
			// order, and carries an empty Name for the caller to fill.
			string strDefaultXML = "<Mapping Name=\"\">"; 
				strDefaultXML += PackageParameterReferenceDescriptor_3_0.GetDefaultXML();
						   strDefaultXML += Arinc429WordPackageContentLocationDescriptor_3_0.GetDefaultXML();
						   strDefaultXML += "</Mapping>";
			return strDefaultXML;
		}
	}
}
