namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the CCDL Package Descriptor Format XML Descriptor version 3.0.
	/// </summary>
	internal class CCDLPackageDescriptor_3_0
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// The CCDL package is a self-closing element with an empty Name and no children.
			return "<CCDL Name=\"\"/>";
		}
	}
}
