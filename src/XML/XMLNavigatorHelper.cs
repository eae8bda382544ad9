using System;
using System.Xml.XPath;

namespace IXVIVEL.XML
{
	/// <summary>
	/// Container for methods relatede to saving and resetting the state of a navigator.
	/// </summary>
	public class XMLNavigatorHelper
	{
		private XPathNavigator mOriginalNav = null;
		private XPathNodeIterator mNodes = null;

		/// <summary>
		/// Saves the state of the specified navigator
		/// </summary>
		/// <param name="navigator"></param>
		public void SaveState(XPathNavigator navigator)
		{
			if (navigator == null) throw new ArgumentNullException("navigator");
			// Select(".") gives an iterator holding a cloned navigator, so later moves of the
			// caller's navigator do not change the saved position.
			mNodes = navigator.Select(".");
			// Current is read before MoveNext, so it is the clone at the starting position.
			mOriginalNav = mNodes.Current;
		}

		/// <summary>
		/// Moves the specified navigator back to the saved state
		/// </summary>
		/// <param name="navigator"></param>
		public void ResetState(XPathNavigator navigator)
		{
			if (navigator == null) throw new ArgumentNullException("navigator");
			// ResetState must follow a SaveState call, otherwise this throws.
			if (mOriginalNav == null || mNodes == null) throw new NavigatorStateNotSetException("Null object refernces");
			// MoveTo returns false and leaves the navigator in place when it belongs to a
			// different document; that result is ignored.
			navigator.MoveTo(mOriginalNav);

		}
	}
}
