namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the CAIS Package Descriptor Format XML Descriptor version 3.0.
	/// </summary>
	internal class CAISPackageDescriptor_3_0
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// The CAIS package is a self-closing element with an empty Name and no child elements.
			string strDefaultXML = "<CAIS Name=\"\"/>";
			return strDefaultXML;
		}
	}
}
