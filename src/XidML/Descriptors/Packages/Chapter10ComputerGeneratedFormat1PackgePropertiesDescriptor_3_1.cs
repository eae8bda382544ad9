namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the Chapter 10 ComputerGenerated Format 1 Package Properties Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class Chapter10ComputerGeneratedFormat1PackgePropertiesDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// Channel 00 is used as the default, and ComputerGenerated Format_1 is selected under
			// DataType.
			string strDefaultXML = "<Properties>";
			strDefaultXML += "<ChannelID>00</ChannelID>";
			strDefaultXML += "<DataType>";
			strDefaultXML += "<ComputerGenerated>";
			strDefaultXML += "<Format_1/>";
			strDefaultXML += "</ComputerGenerated>";
			strDefaultXML += "</DataType>";
			strDefaultXML += "</Properties>";

				return strDefaultXML;
		}
	}
}
