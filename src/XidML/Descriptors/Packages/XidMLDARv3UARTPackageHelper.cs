/*
 * Implements IXMLDescriptor with the DARv3 UART package default: UART properties followed by the
 * DARv3 destination.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLDARv3UARTPackageHelper:IXMLDescriptor
{
	#region IXMLDescriptor Members

	public string GetDefaultXML()
	{
		return DARv3UARTPackageDescriptor_3_1.GetDefaultXML();
	}

	#endregion
}
}
