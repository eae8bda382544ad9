/*
 * Implements IXMLDescriptor through Chapter10MILSTD153Format1PackageDescriptor_3_1, giving an
 * IRIG-106-Ch-10 default whose DataType is MIL-STD-1553 Format_1.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLChapter10MILSTD1553Format1PackageHelper:IXMLDescriptor
	{
		#region IXMLDescriptor Members

		public string GetDefaultXML()
		{
			return Chapter10MILSTD153Format1PackageDescriptor_3_1.GetDefaultXML();
		}

		#endregion
	}
}
