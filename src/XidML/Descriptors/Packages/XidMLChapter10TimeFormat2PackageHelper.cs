/*
 * Implements IXMLDescriptor with the Chapter 10 time package for format 2: Format_2 wrapping
 * TimeFormat NTP V3.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLChapter10TimeFormat2PackageHelper:IXMLDescriptor
{
	#region IXMLDescriptor Members

	public string GetDefaultXML()
	{
		return Chapter10TimePackageDescriptor_3_1.GetDefaultXML(2);
	}

	#endregion
}
}
