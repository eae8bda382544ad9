namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the Chapter 10 ARINC Format 0 Package Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class Chapter10ARINC429Format0PackageDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// Uses the Chapter 10 layout: the ARINC 429 properties first, then the shared
			// destination.
			string strDefaultXML = "<IRIG-106-Ch-10 Name=\"\">";
			strDefaultXML += Chapter10ARINC429Format0PakgePropertiesDescriptor_3_1.GetDefaultXML();
			strDefaultXML += Chapter103PackageDestinationDescriptor_3_1.GetDefaultXML();
			strDefaultXML += "</IRIG-106-Ch-10>";
			return strDefaultXML;
		}
	}
}
