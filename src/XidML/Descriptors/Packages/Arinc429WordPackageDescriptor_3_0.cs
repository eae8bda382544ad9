namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the Arinc 429 Word Package  Descriptor Format XML Descriptor version 3.0.
	/// </summary>
	internal class Arinc429WordPackageDescriptor_3_0
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// The Name attribute starts empty, and the properties fragment is nested inside the
			// ARINC-429-Word element.
			string strDefaultXML = "<ARINC-429-Word  Name=\"\">"; 
			strDefaultXML += Arinc429WordPackagePropertiesDescriptor_3_0.GetDefaultXML();
			strDefaultXML += "</ARINC-429-Word>"; 				
			return strDefaultXML;
		}
	}
}
