/*
 * Implements IXMLDescriptor with the FCS content location default, a Location holding Offset_Words
 * set to zero.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLFCSPackageContentLocationHelper:IXMLDescriptor
{
	#region IXMLDescriptor Members

	public string GetDefaultXML()
	{
		return FCSPackageContentLocationDescriptor_3_0.GetDefaultXML();
	}

	#endregion
}
}
