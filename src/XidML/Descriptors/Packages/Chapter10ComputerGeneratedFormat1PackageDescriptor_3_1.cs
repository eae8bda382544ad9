namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the Chapter 10 ComputerGenerated Format 1 Package Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class Chapter10ComputerGeneratedFormat1PackageDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// Uses the Chapter 10 layout: the computer-generated properties first, then the shared
			// destination.
			string strDefaultXML = "<IRIG-106-Ch-10 Name=\"\">";
			strDefaultXML += Chapter10ComputerGeneratedFormat1PackgePropertiesDescriptor_3_1.GetDefaultXML();
			strDefaultXML += Chapter103PackageDestinationDescriptor_3_1.GetDefaultXML();
			strDefaultXML += "</IRIG-106-Ch-10>";
			return strDefaultXML;
		}
	}
}
