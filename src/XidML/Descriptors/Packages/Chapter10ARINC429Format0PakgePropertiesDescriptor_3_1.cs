namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the Chapter 10 ARINC 429 Format 0 Package Properties Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class Chapter10ARINC429Format0PakgePropertiesDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary> 
		public static string GetDefaultXML()
		{
			// Channel 00 is used as the default, and ARINC-429 Format_0 is selected under
			// DataType.
			string strDefaultXML = "<Properties>";
			strDefaultXML += "<ChannelID>00</ChannelID>";
			strDefaultXML += "<DataType>";
			strDefaultXML += "<ARINC-429>";
			strDefaultXML += "<Format_0/>";
			strDefaultXML += "</ARINC-429>";
			strDefaultXML += "</DataType>";
			strDefaultXML += "</Properties>";

				return strDefaultXML;
		}
	}
}
