/*
 * Implements IXMLDescriptor with the IRIG-106-Ch-10 default whose DataType is UART Format_0,
 * followed by the shared Chapter 10 destination.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLChapter10UARTFormat0PackageHelper:IXMLDescriptor
	{
		#region IXMLDescriptor Members

		public string GetDefaultXML()
		{
			return Chapter10UARTFormat0PackageDescriptor_3_1.GetDefaultXML();
		}

		#endregion
	}
}
