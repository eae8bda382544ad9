/*
 * Implements IXMLDescriptor with the CAN package default, a self-closing CAN-Bus-Message element
 * with empty Name.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLCANPackageHelper:IXMLDescriptor
	{
		#region IXMLDescriptor Members

		public string GetDefaultXML()
		{
			return CANPackageDescriptor_3_0.GetDefaultXML();
		}

		#endregion
	}
}
