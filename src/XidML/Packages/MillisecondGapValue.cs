using System;
using System.Xml.XPath;
using IXVIVEL.XML;
using IXVIVEL.Localization;

namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// XidML MillisecondDelta type
	/// </summary>
	internal class MillisecondGapValue : XidMLObject, IMillisecondGapValue
	{
		//*************************************************************************
		#region Constructors
		/// <summary>
		///   Constructor using xml node
		/// </summary>
		/// <param name="xml">xml of value</param>
		public MillisecondGapValue(string xml)
		{
			// initialise instance variables
			InitialiseWithXML(xml);
		} // MillisecondGapValue

		/// <summary>
		/// Constructor using node
		/// </summary>
		/// <param name="rootXidMLNode">Node to go under</param>
		/// <exception cref="System.ArgumentNullException"></exception>
		internal MillisecondGapValue(IXidMLNode rootXidMLNode)
		{
			if (rootXidMLNode == null)
			{
				throw new System.ArgumentNullException("rootXidMLNode");
			}

			// Saves and restores the navigator position so the caller's navigator is unchanged
			// after construction.
			XPathNavigator navigator = ((XidMLNode)rootXidMLNode).RootNavigator;
			XMLNavigatorHelper currentNavigatorState = new XMLNavigatorHelper();
			currentNavigatorState.SaveState(navigator);
			// Initialises from the node expected to be named "MilliSeconds".
			InitialiseWithNavigator(navigator, "MilliSeconds");

			currentNavigatorState.ResetState(navigator);
		}
		#endregion

		//*************************************************************************
		#region Public Methods

		#endregion

		//*************************************************************************
		#region Public properties

		/// <summary>
		/// Value in milliseconds
		/// </summary>
		/// <value>Value of the gap</value>
		public double Value
		{
			get
			{
				return GetValue();
			}
		}

		/// <summary>
		/// Value in milliseconds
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
		/// Get the value in milliseconds
		/// </summary>
		/// <returns>the value in milliseconds</returns>
		private double GetValue()
		{
			// An empty value throws; a present value is parsed with the invariant culture, so
			// "2.5" reads as 2.5 whatever the machine locale.
			string valueAsStr = GetValueAsString();
			if (!String.IsNullOrEmpty(valueAsStr))
			{
				return LocalNumConverters.GetDoubleFromInvariantString(valueAsStr);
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
