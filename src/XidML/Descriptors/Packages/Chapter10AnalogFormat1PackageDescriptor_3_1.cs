namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the Chapter 10 Analog Format 1 Package Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class Chapter10AnalogFormat1PackageDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// Every Chapter 10 package places its properties first and then the shared
			// destination, all inside IRIG-106-Ch-10.
			string strDefaultXML = "<IRIG-106-Ch-10 Name=\"\">";
			strDefaultXML += Chapter10AnalogFormat1PakgePropertiesDescriptor_3_1.GetDefaultXML();
			strDefaultXML += Chapter103PackageDestinationDescriptor_3_1.GetDefaultXML();
			strDefaultXML += "</IRIG-106-Ch-10>";
			return strDefaultXML;
		}
	}
}
