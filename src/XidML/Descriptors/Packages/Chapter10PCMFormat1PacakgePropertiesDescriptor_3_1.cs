namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the Chapter 10 PCM Format 1Package Properties Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class Chapter10PCMFormat1PacakgePropertiesDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// PCM Format_1 embeds the IRIG 106 chapter 4 frame properties template inside the
			// format element.
			string strDefaultXML = "<Properties>";
			strDefaultXML += "<ChannelID>00</ChannelID>";
			strDefaultXML += "<DataType>";
			strDefaultXML += "<PCM>";
			strDefaultXML += "<Format_1>";
			strDefaultXML += IRIG106Chp4PackagesFramePropertiesDescriptor_3_0.GetDefaultXML();
			strDefaultXML += "</Format_1>";
			strDefaultXML += "</PCM>";
			strDefaultXML += "</DataType>";
			strDefaultXML += "</Properties>";
				return strDefaultXML;
		}
	}
}
