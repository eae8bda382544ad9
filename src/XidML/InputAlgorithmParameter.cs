using System;
using System.Xml.XPath;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Represents an input parameter to an algorithm.
    /// </summary>
    internal class InputAlgorithmParameter : AlgorithmArgument
	{
		public InputAlgorithmParameter()
		{
			// Starts with an empty Name, so the name must be set before the object can identify
			// its element in a parent.
			string xml = "<Input Name=\"\"/>";
			InitialiseWithXML(xml);
		}

		public InputAlgorithmParameter(string XML)
		{
			InitialiseWithXML(XML);
		}

		/// <summary>
		/// Initialize a new instance of this class with the given XPathNavigator.
		/// </summary>
		/// <param name="navigator">The XPathNavigator over the XML describing this element</param>
		/// <exception cref="System.ArgumentNullException">Thrown when the XPathNavigator is null.</exception>
		/// <exception cref="IXVIVEL.XidML.XidMLProcessingException">Thrown when the XPathNavigator doesn't point to an Input element</exception>
		public InputAlgorithmParameter(XPathNavigator navigator)
		{
			if (navigator == null)
			{
				throw new ArgumentNullException("navigator");
			}
			XMLNavigatorHelper navHelper = new XMLNavigatorHelper();
			navHelper.SaveState(navigator);
			XPathNodeIterator itr = navigator.Select(".");
			// itr.Current is read before MoveNext and is taken as the navigator's own node, so the
			// test checks the element it points at.
			if ((itr.Count == 0) || (itr.Current.Name != "Input"))
			{
				throw new XidMLProcessingException("Not an 'Input' element");
			}
			// The state is reset before OuterXml is read so the copy comes from the original
			// position. It is reset again afterwards so the caller's navigator is left unchanged.
			navHelper.ResetState(navigator);
			InitialiseWithXML(navigator.OuterXml);
			navHelper.ResetState(navigator);
		}
	}
}
