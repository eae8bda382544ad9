namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the CAN Package Content Location Descriptor Format XML Descriptor version 3.0.
	/// </summary>
	internal class CANPackageContentLocationDescriptor_3_0
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// For CAN the content location is measured in bytes and defaults to offset 0.
			string strDefaultXML = "<Location>";
			strDefaultXML += "<Offset_Bytes>0</Offset_Bytes>";
			strDefaultXML += "</Location>";
			return strDefaultXML;
		}
	}
}
