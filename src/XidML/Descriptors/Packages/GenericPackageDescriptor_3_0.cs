namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the Generic Package Descriptor Format XML Descriptor version 3.0.
	/// </summary>
	internal class GenericPackageDescriptor_3_0
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// The Name attribute holds a {0} placeholder, not an empty string, so callers can fill
			// it with string.Format.
			string strDefaultXML = "<Generic Name=\"{0}\">";
			strDefaultXML += GenericPackagePropertiesDescriptor_3_0.GetDefaultXML();
			strDefaultXML += "</Generic>";
			return strDefaultXML;
		}
	}
}
