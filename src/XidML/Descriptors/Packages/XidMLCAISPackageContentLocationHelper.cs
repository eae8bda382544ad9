/*
 * Implements IXMLDescriptor with the CAIS content location default, a Location holding Offset_uS
 * set to zero.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLCAISPackageContentLocationHelper:IXMLDescriptor
{
	#region IXMLDescriptor Members

	public string GetDefaultXML()
	{
		return CAISPackageContentLocationDescriptor_3_0.GetDefaultXML();
	}

	#endregion
}
}
