/*
 * Implements IXMLDescriptor with the CAN content location default, a Location holding Offset_Bytes
 * set to zero.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLCANPackageContentLocationHelper:IXMLDescriptor
{
	#region IXMLDescriptor Members

	public string GetDefaultXML()
	{
		return CANPackageContentLocationDescriptor_3_0.GetDefaultXML();
	}

	#endregion
}
}
