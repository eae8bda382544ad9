/*
 * Implements IXMLDescriptor with the DARv3 ARINC 429 package default: A429 properties followed by
 * the DARv3 destination.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLDARv3ARINC429PackageHelper:IXMLDescriptor
{
	#region IXMLDescriptor Members

	public string GetDefaultXML()
	{
		return DARv3ARINC429PackageDescriptor_3_1.GetDefaultXML();
	}

	#endregion
}
}
