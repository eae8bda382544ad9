/*
 * Implements IXMLDescriptor by returning Chapter10ARINC429Format0PackageDescriptor_3_1's
 * IRIG-106-Ch-10 default, whose DataType holds an ARINC-429 Format_0 element.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLChapter10ARINC429Format1PackageHelper:IXMLDescriptor
	{
		#region IXMLDescriptor Members

		public string GetDefaultXML()
		{
			return Chapter10ARINC429Format0PackageDescriptor_3_1.GetDefaultXML();
		}

		#endregion
	}
}
