namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the Arinc 429 Block Package Content Mapping Descriptor Format XML Descriptor version 3.0.
	/// </summary>
	internal class ARINC429BlockPackageContentMappingDescriptor_3_0
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// Unlike the word mapping, this Mapping element has no Name attribute; the parameter
			// reference comes before the block location.
			string strDefaultXML = "<Mapping>"; 
			 strDefaultXML += PackageParameterReferenceDescriptor_3_0.GetDefaultXML();
			 strDefaultXML += Arinc429BlockPackageContentLocationDescriptor_3_0.GetDefaultXML();
			 strDefaultXML +="</Mapping>";
				return strDefaultXML;
		}
	}
}
