/*
 * Implements IXMLDescriptor with the CAIS package default, a self-closing CAIS element with an
 * empty Name.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLCAISPackageHelper:IXMLDescriptor
{
	#region IXMLDescriptor Members

	public string GetDefaultXML()
	{
		return CAISPackageDescriptor_3_0.GetDefaultXML();
	}

	#endregion
}
}
