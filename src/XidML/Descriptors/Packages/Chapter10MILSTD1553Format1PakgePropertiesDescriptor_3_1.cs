namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the Chapter 10 MILSTD1553 Format 1 Package Properties Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class Chapter10MILSTD1553Format1PakgePropertiesDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// Channel 00 is used as the default, and MIL-STD-1553 Format_1 is selected under
			// DataType.
			string strDefaultXML = "<Properties>";
			   strDefaultXML += "<ChannelID>00</ChannelID>";
			   strDefaultXML += "<DataType>";
			   strDefaultXML += "<MIL-STD-1553>";
			   strDefaultXML += "<Format_1/>";
			   strDefaultXML += "</MIL-STD-1553>";
			strDefaultXML += "</DataType>";
			strDefaultXML += "</Properties>";

				return strDefaultXML;
		}
	}
}
