namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the Chapter 10 Package Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class Chapter10TimePackageDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML(int format=1)
		{
			// The format value is passed on to the properties template, where it picks the time
			// format; it defaults to 1.
			string strDefaultXML = "<IRIG-106-Ch-10 Name=\"\">";
				 strDefaultXML += Chapter10TimePacakgePropertiesDescriptor_3_1.GetDefaultXML(format);
				 strDefaultXML += Chapter103PackageDestinationDescriptor_3_1.GetDefaultXML();
				 strDefaultXML += "</IRIG-106-Ch-10>";
			return strDefaultXML;
		}
	}
}
