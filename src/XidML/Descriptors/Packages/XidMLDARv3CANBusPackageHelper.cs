/*
 * Implements IXMLDescriptor with the DARv3 CAN bus package default, whose BUS section declares
 * DataType CAN, then the destination.
 */
using IXVIVEL.XidML.Descriptors.Packages;
using IXVIVEL.XidML.Descriptors;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLDARv3CANBusPackageHelper:IXMLDescriptor
	{
		#region IXMLDescriptor Members

		public string GetDefaultXML()
		{
			return DARv3CANBusPackageDescriptor_3_1.GetDefaultXML();
		}

		#endregion
	}
}
