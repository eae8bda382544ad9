namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the Arinc 429 Block Package Properties Descriptor Format XML Descriptor version 3.0.
	/// </summary>
	internal class Arinc429BlockPackagePropertiesDescriptor_3_0
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// The start and stop identifiers each default to label 0 with SSM 00; the caller sets
			// the real values.
			string strDefaultXML = "<Properties>";
			strDefaultXML += "        <StartIdentifier>";
			strDefaultXML += "            <Label>0</Label>";
			strDefaultXML += "            <SSM>00</SSM>";
			strDefaultXML += "        </StartIdentifier>";
			strDefaultXML += "        <StopIdentifier>";
			strDefaultXML += "            <Label>0</Label>";
			strDefaultXML += "            <SSM>00</SSM>";
			strDefaultXML += "        </StopIdentifier>";
			strDefaultXML += "</Properties>";
			return strDefaultXML;
		}
	}
}
