namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the Chapter 10 Package Properties Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class Chapter10TimePacakgePropertiesDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML(int format=1)
		{
			string strDefaultXML = "<Properties>";

			strDefaultXML += "<ChannelID>00</ChannelID>";
			strDefaultXML +="<DataType>";
			strDefaultXML += "<Time>";
			// Example: a format of 2 produces a Format_2 element holding NTP V3. Any value other
			// than 1 gives NTP V3.
			strDefaultXML += string.Format("<Format_{0}>",format);
			strDefaultXML += string.Format("<TimeFormat>{0}</TimeFormat>",format == 1 ? "IRIG-B" : "NTP V3");
			strDefaultXML += string.Format("</Format_{0}>", format);
			strDefaultXML += "</Time>";
			strDefaultXML += "</DataType>";
			strDefaultXML += "</Properties>";

				
				// The opening and closing Format tags use the same value, so the XML stays
				// well-formed for any integer.
				return strDefaultXML;
		}
	}
}
