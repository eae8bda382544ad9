/*
 * Implements IXMLDescriptor by returning the ARINC-429-Block default from
 * Arinc429BlockPackageDescriptor_3_0, with zeroed start and stop identifiers.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLArinc429BlockPackageHelper:IXMLDescriptor
	{
		#region IXMLDescriptor Members

		public string GetDefaultXML()
		{
			return Arinc429BlockPackageDescriptor_3_0.GetDefaultXML();
		}

		#endregion
}
}
