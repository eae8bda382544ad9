namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the Arinc 429 Block Package Descriptor Format XML Descriptor version 3.0.
	/// </summary>
	internal class Arinc429BlockPackageDescriptor_3_0
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// The Name attribute starts empty and the caller fills it in; the block properties are
			// nested inside the element.
			string strDefaultXML = "<ARINC-429-Block  Name=\"\">";
			strDefaultXML += Arinc429BlockPackagePropertiesDescriptor_3_0.GetDefaultXML();
			strDefaultXML += "</ARINC-429-Block>"; 				
			return strDefaultXML;
		}
	}
}
