namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the Arinc 429 Word Package Properties Descriptor Format XML Descriptor version 3.0.
	/// </summary>
	internal class Arinc429WordPackagePropertiesDescriptor_3_0
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// A word package has no default properties, so this returns an empty Properties
			// element.
			string strDefaultXML = "<Properties/>";
			return strDefaultXML;
		}
	}
}
