namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the Generic Package Content Location Descriptor Format XML Descriptor version 3.0.
	/// </summary>
	internal class GenericPackageContentLocationDescriptor_3_0
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// For generic packages the content location is measured in bits and defaults to offset
			// 0.
			string strDefaultXML = "<Location>";
			strDefaultXML += "<Offset_Bits>0</Offset_Bits>";
			strDefaultXML += "</Location>";
			return strDefaultXML;
		}
	}
}
