namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the CAN Package Content Mapping Descriptor Format XML Descriptor version 3.0.
	/// </summary>
	internal class CANPackageContentMappingDescriptor_3_0
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// The parameter reference comes before the byte location inside the Mapping element.
			string strDefaultXML = "<Mapping>";
				strDefaultXML += PackageParameterReferenceDescriptor_3_0.GetDefaultXML();
				strDefaultXML += CANPackageContentLocationDescriptor_3_0.GetDefaultXML();
						  	   strDefaultXML += "</Mapping>";
				return strDefaultXML;
		}
	}
}
