/*
 * Implements IXMLDescriptor with only the Properties part of the Chapter 10 PCM Format_1 package,
 * without the enclosing IRIG-106-Ch-10 element.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLChapter10PCMFormat1PackagePropertiesHelper:IXMLDescriptor
	{
		#region IXMLDescriptor Members

		public string GetDefaultXML()
		{
			return Chapter10PCMFormat1PacakgePropertiesDescriptor_3_1.GetDefaultXML();
		}

		#endregion
	}
}
