using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the FCS Package Descriptor Format XML Descriptor version 3.0.
	/// </summary>
	internal class XidMLFCSPackageHelper : IXMLDescriptor
{

		public string GetDefaultXML()
		{
			return FCSPackageDescriptor_3_0.GetDefaultXML();
		}

	
}
}
