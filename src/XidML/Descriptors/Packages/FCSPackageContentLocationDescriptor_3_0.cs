namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the FCS Package Content Location Descriptor Format XML Descriptor version 3.0.
	/// </summary>
	internal class FCSPackageContentLocationDescriptor_3_0
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// For FCS the content location is measured in words and defaults to offset 0.
			string strDefaultXML = "<Location>";
										 strDefaultXML += "<Offset_Words>0</Offset_Words>"; 
		strDefaultXML += "</Location>";
			return strDefaultXML;
		}
	}
}
