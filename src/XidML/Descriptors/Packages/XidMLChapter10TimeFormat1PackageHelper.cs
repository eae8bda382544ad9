/*
 * Implements IXMLDescriptor with the Chapter 10 time package for format 1: Format_1 wrapping
 * TimeFormat IRIG-B.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLChapter10TimeFormat1PackageHelper:IXMLDescriptor
{
	#region IXMLDescriptor Members

	public string GetDefaultXML()
	{
		return Chapter10TimePackageDescriptor_3_1.GetDefaultXML(1);
	}

	#endregion
}
}
