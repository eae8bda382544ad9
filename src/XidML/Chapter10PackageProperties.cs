/*
 * Provides Chapter 10 property access in two parts. Static helpers read and write ChannelID and
 * UDPHeaderTransferFormat directly under a given endpoint node. A properties class uses those
 * helpers alongside the PCM Format_1 flags. The class keeps its own Properties XML; each setter
 * changes that XML and then calls Update. When a parent component is stored, Update swaps the
 * component's ./Properties element for this one and tells the component to update. The class
 * matches the PCM Format 1 properties class but derives directly from XidMLObject.
 */
using System;
using System.Globalization;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
	internal class Chapter10PackagePropertiesHelper
	{
		/// <summary>
		/// Creates the UDPHeaderTransferFormat element when it is absent and overwrites its text
		/// otherwise, so repeated calls add no further elements.
		/// </summary>
		public static void SetUDPHeaderTransferFormat(IXidMLNode endpointNode, int value)
		{
			if (endpointNode == null)
			{
				throw new ArgumentNullException("'endpointNode' argument expected");
			}

			var n = endpointNode.SelectSingleNode("./UDPHeaderTransferFormat");
			if (n != null)
			{
				n.Value = value.ToString();
			}
			else
			{
				endpointNode.AppendChild("UDPHeaderTransferFormat", value.ToString());
			}
		}

		/// <summary>
		/// Returns 1 when the element is missing. Non-numeric text gives 0, because int.TryParse
		/// sets its out value to zero on failure. For example, the text 2 gives 2 and the text abc
		/// gives 0.
		/// </summary>
		public static int GetUDPHeaderTransferFormat(IXidMLNode endpointNode)
		{
			if (endpointNode == null)
			{
				throw new ArgumentNullException("'endpointNode' argument expected");
			}

			var uDPHeaderTransferFormat = 1;
			var n = endpointNode.SelectSingleNode("./UDPHeaderTransferFormat");
			if (n != null)
			{
				int.TryParse(n.Value, out uDPHeaderTransferFormat);
			}
			return uDPHeaderTransferFormat;
		}

		/// <summary>
		/// Unlike UDPHeaderTransferFormat, ChannelID is never created: the element must already
		/// exist or XidMLProcessingException is thrown.
		/// </summary>
		public static void SetChannelID(IXidMLNode endpointNode, string value)
		{
			if (endpointNode == null)
			{
				throw new ArgumentNullException("'endpointNode' argument expected");
			}

			// Validate the 'ChannelID' element
			var n = endpointNode.SelectSingleNode("./ChannelID");
			if (n != null)
			{
				n.Value = value;
			}
			else
			{
				throw new XidMLProcessingException(
					string.Format(CultureInfo.InvariantCulture, "'ChannelID' element expected"));
			}
		}

		/// <summary>
		/// Reads the ChannelID text through SelectNodeValue and does no existence check of its own.
		/// </summary>
		public static string GetChannelID(IXidMLNode endpointNode)
		{
			if (endpointNode == null)
			{
				throw new ArgumentNullException("'endpointNode' argument expected");
			}

			return endpointNode.SelectNodeValue("./ChannelID");
		}
	}

	internal class Chapter10PackageProperties : XidMLObject,
	                                            IChapter10Properties
	{
		internal Chapter10PackageProperties()
		{
		}

		internal Chapter10PackageProperties(string xml)
		{
			InitialiseWithXML(xml);
		}

		internal Chapter10PackageProperties(XPathNavigator navigator)
		{
			if (navigator == null)
			{
				throw new ArgumentNullException("navigator");
			}
			InitialiseWithNavigator(navigator, "Properties");
		}

		/// <summary>
		/// rootXidMLNode must be an XidMLNode, because its RootNavigator is read from the as-cast
		/// result without a null check.
		/// </summary>
		internal Chapter10PackageProperties(IXidMLNode rootXidMLNode)
		{
			if (rootXidMLNode == null)
			{
				throw new ArgumentNullException("rootXidMLNode");
			}

			XPathNavigator aNavigator = (rootXidMLNode as XidMLNode).RootNavigator;
			InitialiseWithNavigator(aNavigator, "Properties");
		}

		public string ChannelID
		{
			get { return GetChannelID(); }
			set { SetChannelID(value); }
		}

		public int UDPHeaderTrasferFormat
		{
			get { return GetUDPHeaderTrasferFormat(); }
			set { SetUDPHeaderTrasferFormat(value); }
		}

		public bool WordUnpackingEnabled
		{
			get { return GetWordUnpackingEnabled(); }
			set { SetWordUnpackingEnabled(value); }
		}

		public bool ThroughputModeEnabled
		{
			get { return GetThroughputModeEnabled(); }
			set { SetThroughputModeEnabled(value); }
		}

		/// <summary>
		/// Without a stored parent component, edits change only this object's XML.
		/// </summary>
		internal void Update()
		{
			if (GetParentComponent() != null)
			{
				UpdateComponentNavigator(GetParentComponent());
			}
		}

		/// <summary>
		/// Replaces the component's first ./Properties element with this object's root node, then
		/// calls the component's Update. The component must be an FtiComponent for the cast to
		/// work. A missing Properties element throws, with the XPath as the message.
		/// </summary>
		protected void UpdateComponentNavigator(IFtiComponent component)
		{
			if (component == null)
			{
				throw new ArgumentNullException("component");
			}

			IXidMLNode newNode = GetRootXidMLNode();
			IXidMLNode componentNode = component.GetRootXidMLNode();

			IXidMLNode oldNode;
			string xpath = "./Properties";
			oldNode = componentNode.SelectSingleNode(xpath);
			if (oldNode != null)
			{
				oldNode.ReplaceSelf(newNode);
				((FtiComponent)component).Update();
			}
			else
			{
				throw new XidMLProcessingException(xpath);
			}
		}

		/// <summary>
		/// Format_1 must exist; the flag element below it is created if absent and written as True
		/// or False.
		/// </summary>
		private void SetWordUnpackingEnabled(bool value)
		{
			var r = GetRootXidMLNode();
			var n = r.SelectSingleNode("./DataType/PCM/Format_1");
			if (n == null)
			{
				throw new XidMLProcessingException("'DataType/PCM/Format_1' element expected");
			}
			var o = n.SelectSingleNode("./WordUnpackingEnabled");
			if (o != null)
			{
				o.Value = value.ToString();
			}
			else
			{
				n.AppendChild("WordUnpackingEnabled", value.ToString());
			}

			Update();
		}

		/// <summary>
		/// A missing element reads as true, but unparsable text reads as false, because TryParse
		/// sets its out value to false on failure.
		/// </summary>
		private bool GetWordUnpackingEnabled()
		{
			bool wordUnpackingEnabled = true;

			var r = GetRootXidMLNode();
			var n = r.SelectSingleNode("./DataType/PCM/Format_1/WordUnpackingEnabled");
			if (n != null)
			{
				bool.TryParse(n.Value, out wordUnpackingEnabled);
			}
			return wordUnpackingEnabled;
		}

		private void SetThroughputModeEnabled(bool value)
		{
			var r = GetRootXidMLNode();
			var n = r.SelectSingleNode("./DataType/PCM/Format_1");
			if (n == null)
			{
				throw new XidMLProcessingException("'DataType/PCM/Format_1' element expected");
			}
			var o = n.SelectSingleNode("./ThroughputModeEnabled");
			if (o != null)
			{
				o.Value = value.ToString();
			}
			else
			{
				n.AppendChild("ThroughputModeEnabled", value.ToString());
			}

			Update();
		}

		/// <summary>
		/// Returns false when the element is missing or its text is not a boolean.
		/// </summary>
		private bool GetThroughputModeEnabled()
		{
			bool throughputModeEnabled = false;

			var r = GetRootXidMLNode();
			var n = r.SelectSingleNode("./DataType/PCM/Format_1/ThroughputModeEnabled");
			if (n != null)
			{
				bool.TryParse(n.Value, out throughputModeEnabled);
			}
			return throughputModeEnabled;
		}

		/// <summary>
		/// The helper writes the value at the Properties root, and Update then passes it on; for
		/// example, 2 is stored as the text 2.
		/// </summary>
		private void SetUDPHeaderTrasferFormat(int value)
		{
			var r = GetRootXidMLNode();
			Chapter10PackagePropertiesHelper.SetUDPHeaderTransferFormat(r, value);
			Update();
		}

		private int GetUDPHeaderTrasferFormat()
		{
			var r = GetRootXidMLNode();
			return Chapter10PackagePropertiesHelper.GetUDPHeaderTransferFormat(r);
		}

		private void SetChannelID(string value)
		{
			var r = GetRootXidMLNode();
			Chapter10PackagePropertiesHelper.SetChannelID(r, value);
			Update();
		}

		private string GetChannelID()
		{
			var r = GetRootXidMLNode();
			return Chapter10PackagePropertiesHelper.GetChannelID(r);
		}
	}
}
