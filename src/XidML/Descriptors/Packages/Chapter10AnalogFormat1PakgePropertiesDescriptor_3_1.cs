namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the Chapter 10 Analog Format 1 Package Properties Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class Chapter10AnalogFormat1PakgePropertiesDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// Channel 00 is used as the default, and the analog Format_1 element sits under
			// DataType.
			string strDefaultXML = "<Properties>";
			    strDefaultXML += "<ChannelID>00</ChannelID>";
			    strDefaultXML += "<DataType>";
			    strDefaultXML += "<Analog>";
			    strDefaultXML += "<Format_1/>";
			    strDefaultXML += "</Analog>";
			    strDefaultXML += "</DataType>";
			strDefaultXML += "</Properties>";

				return strDefaultXML;
		}
	}
}
