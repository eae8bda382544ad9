using System;
using System.Xml.XPath;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
	/// <summary>
	/// Summary description for OffsetMicroSecondPackageCoordinate.
	/// </summary>
	class OffsetMicroSecondPackageCoordinate
		: PackageCoordinate, IOffsetMicroSecondPackageCoordinate
	{
		public OffsetMicroSecondPackageCoordinate()
		{
			String xml = "<Offset_uS/>";
			InitialiseWithXML(xml);
		}

		public OffsetMicroSecondPackageCoordinate(String XML)
		{
			InitialiseWithXML(XML);
		}

		/// <summary>This constructor is for internal use only. It builds the object
		/// from an XPathNavigator.</summary>
		/// <param name="navigator">An XPath navigator over the whole of the xidml
		/// that navigates to he node that is to be contained in this object.</param>
		public OffsetMicroSecondPackageCoordinate(XPathNavigator navigator)
		{
			if (navigator == null)
			{
				throw new System.ArgumentNullException("navigator");
			}
			XMLNavigatorHelper navigationHolder = new XMLNavigatorHelper();
			navigationHolder.SaveState(navigator);
			XPathNodeIterator iterator = navigator.Select(".");
			// Only an Offset_uS element is accepted; anything else throws before the object is
			// initialised.
			if (iterator.Count == 0 || iterator.Current.Name != "Offset_uS")
			{
				throw new XidMLProcessingException();
			}
			// Selecting "." can move the navigator, so it is reset before OuterXml is read and
			// reset again before the caller regains it.
			navigationHolder.ResetState(navigator);
			InitialiseWithXML(navigator.OuterXml);
			navigationHolder.ResetState(navigator);
		}
	}
}
