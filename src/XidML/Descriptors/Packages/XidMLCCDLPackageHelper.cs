/*
 * Implements IXMLDescriptor with the CCDL package default, a self-closing CCDL element with an
 * empty Name.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLCCDLPackageHelper  :IXMLDescriptor
	{
		#region IXMLDescriptor Members

		public string GetDefaultXML()
		{
			return CCDLPackageDescriptor_3_0.GetDefaultXML();
		}

		#endregion
	}
}
