namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the CAIS Package Content Location Descriptor Format XML Descriptor 3_0.
	/// </summary>
	internal class CAISPackageContentLocationDescriptor_3_0
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// The content location defaults to an offset of 0 microseconds from the start of the
			// package.
			string strDefaultXML = "<Location>";
			strDefaultXML += "<Offset_uS>0</Offset_uS>";
			strDefaultXML += "</Location>";
			return strDefaultXML;
		}
	}
}
