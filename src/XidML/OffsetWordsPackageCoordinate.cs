using IXVIVEL.XML;
using System;
using System.Xml.XPath;
using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML
{
	/// <summary>
	/// Summary description for OffsetWordsPackageCoordinate.
	/// </summary>
	class OffsetWordsPackageCoordinate
		: PackageCoordinate, IOffsetWordsPackageCoordinate
	{
		/// <summary>
		///  Constructs an offset in words with a zero default 
		/// </summary>
		public OffsetWordsPackageCoordinate()
		{
			string xml = "<Offset_Words/>";
			InitialiseWithXML(xml);
		}

		public OffsetWordsPackageCoordinate(int offset)
		{
			// For example 3 gives "<Offset_Words>3</Offset_Words>".
			string xml = string.Format("<Offset_Words>{0}</Offset_Words>",offset);
			InitialiseWithXML(xml);
		}

		public OffsetWordsPackageCoordinate(String XML)
		{
			InitialiseWithXML(XML);
		}

		/// <summary>This constructor is for internal use only. It builds the object
		/// from an XPathNavigator.</summary>
		/// <param name="navigator">An XPath navigator over the whole of the xidml
		/// that navigates to he node that is to be contained in this object.</param>
		public OffsetWordsPackageCoordinate(XPathNavigator navigator)
		{

            if (navigator == null)
			{
				throw new System.ArgumentNullException("navigator");
			}
			XMLNavigatorHelper navigationHolder = new XMLNavigatorHelper();
			navigationHolder.SaveState(navigator);
			XPathNodeIterator iterator = navigator.Select(".");
			// Only an Offset_Words element is accepted; anything else throws before the object is
			// initialised.
			if (iterator.Count == 0 || iterator.Current.Name != "Offset_Words")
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
