using System;
using System.Xml.XPath;
using IXVIVEL.XML;
using IXVIVEL.Localization;

namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// XidML BitsDelta value
	/// </summary>
	internal class BitsGapValue : XidMLObject, IBitsGapValue
	{
		//*************************************************************************
		#region Constructors
		/// <summary>
		///   Constructor using xml node
		/// </summary>
		/// <param name="xml">xml of value</param>
		public BitsGapValue(string xml)
		{
			// initialise instance variables
			InitialiseWithXML(xml);
		} // BitsGapValue

		/// <summary>
		/// Constructor using node
		/// </summary>
		/// <param name="rootXidMLNode">Node to go under</param>
		/// <exception cref="System.ArgumentNullException"></exception>
		internal BitsGapValue(IXidMLNode rootXidMLNode)
		{
			if (rootXidMLNode == null)
			{
				throw new System.ArgumentNullException("rootXidMLNode");
			}

			// The navigator position is saved before initialising and restored after, so the
			// caller's navigator is left where it was.
			XPathNavigator navigator = ((XidMLNode)rootXidMLNode).RootNavigator;
			XMLNavigatorHelper currentNavigatorState = new XMLNavigatorHelper();
			currentNavigatorState.SaveState(navigator);
			// Initialises from the node expected to be named "Bits".
			InitialiseWithNavigator(navigator, "Bits");

			currentNavigatorState.ResetState(navigator);
		}
		#endregion

		//*************************************************************************
		#region Public Methods

		#endregion

		//*************************************************************************
		#region Public properties

		/// <summary>
		/// Value in bits
		/// </summary>
		/// <value>Value of the gap</value>
		public int Value
		{
			// Re-reads the node on every call; nothing is cached.
			get
			{
				return GetValue();
			}
		}

		/// <summary>
		/// Value in bits
		/// </summary>
		/// <value>Value of the gap</value>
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
		private string GetValueAsString()
		{
			return GetValueAtXPath(".");
		}

		/// <summary>
		/// Get the value in bits
		/// </summary>
		/// <returns>the value in bits</returns>
		private int GetValue()
		{
			// An empty or missing value throws; a non-integer value makes int.Parse throw
			// FormatException. The message names 'MilliSeconds' even though this reads bits.
			string valueAsStr = GetValueAsString();
			if (!String.IsNullOrEmpty(valueAsStr))
			{
				return int.Parse(valueAsStr);
			}
			else
			{
				throw new XidMLProcessingException(
					string.Format(System.Globalization.CultureInfo.InvariantCulture, "No value for 'MilliSeconds'"));
			}
		}
		#endregion

		//*************************************************************************
		#region Private fields

		#endregion
	}
}
