using System;
using System.Xml.XPath;
using IXVIVEL.XML;
using IXVIVEL.Localization;

namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// XidML patternValue type
	/// </summary>
	abstract internal class PatternValueBase : XidMLObject
	{
		//*************************************************************************
		#region Constructors
		/// <summary>
		///   Constructor using xml node
		/// </summary>
		/// <param name="xml">xml of pattern value</param>
		internal PatternValueBase(string xml)
		{
			// initialise instance variables
			InitialiseWithXML(xml);
		}// PatternValueBase

		/// <summary>
		///   Constructor using XPath
		/// </summary>
		/// <param name="navigator">navigator of pattern value</param>
		internal PatternValueBase(XPathNavigator navigator)
		{
			// Construction works on a copy made from OuterXml, not on the source node itself.
			if (navigator == null)
			{
				throw new ArgumentNullException("navigator");
			}

			// save the position of this object in the overall structure
			XMLNavigatorHelper currentNavigatorState = new XMLNavigatorHelper();
			currentNavigatorState.SaveState(navigator);
			// Snapshot of the node's XML; the navigator's position is restored afterwards.
			InitialiseWithXML(navigator.OuterXml);

			// restore the position of the XPath navigator
			currentNavigatorState.ResetState(navigator);
		}// PatternValueBase
		/// <summary>
		/// Root node constructor. 
		/// Used by a new element being added to a package   
		/// </summary>
		/// <param name="rootXidMLNode">Root node</param>
		/// <exception cref="System.ArgumentNullException"></exception>
		/// <exception cref="System.Xml.XmlException"> thrown if the xml does not have a root node</exception>
		internal PatternValueBase(IXidMLNode rootXidMLNode)
		{
			if (rootXidMLNode == null)
			{
				throw new System.ArgumentNullException("rootXidMLNode");
			}

			// Also initialises from an OuterXml copy of the node, saving and restoring the
			// navigator position around it.
			XPathNavigator navigator = ((XidMLNode)rootXidMLNode).RootNavigator;
			XMLNavigatorHelper currentNavigatorState = new XMLNavigatorHelper();
			currentNavigatorState.SaveState(navigator);
			InitialiseWithXML(navigator.OuterXml);

			currentNavigatorState.ResetState(navigator);
		}
		#endregion

		//*************************************************************************
		#region Public Methods

		#endregion

		//*************************************************************************
		#region Public properties
		/// <summary>
		/// Value as a string
		/// </summary>
		/// <value>Value of pattern value</value>
		public string ValueAsString
		{
			get
			{
				return GetValueAsString();
			}
		}

		#endregion

		//*************************************************************************
		#region Public events

		#endregion

		//*************************************************************************
		#region Private methods
		/// <summary>
		/// Get Value
		/// </summary>
		/// <returns>Value as a string</returns>
		protected string GetValueAsString()
		{
			// The value is the text of the element itself.
			return GetValueAtXPath(".");
		}

		#endregion
	}
}
