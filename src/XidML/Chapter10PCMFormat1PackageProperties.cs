/*
 * Reads and writes the Chapter 10 PCM Format 1 settings held in a Properties element and copies
 * each change into an owning component. The boolean flags live under DataType/PCM/Format_1.
 * ChannelID and UDPHeaderTransferFormat are handed to Chapter10PackagePropertiesHelper, working at
 * the Properties root. Each setter edits this object's own XML first and then calls Update. Update
 * replaces the parent component's ./Properties node with this XML and calls the component's
 * Update; with no parent, the change stays local.
 */
using System;
using System.Xml.XPath;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
	internal class Chapter10PCMFormat1PackageProperties : IRIG106Ch4PackageProperties,
	                                                      IChapter10PCMFormat1PackageProperties
	{
		internal Chapter10PCMFormat1PackageProperties()
		{
		}

		internal Chapter10PCMFormat1PackageProperties(string xml)
		{
			InitialiseWithXML(xml);
		}

		internal Chapter10PCMFormat1PackageProperties(XPathNavigator navigator)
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
		internal Chapter10PCMFormat1PackageProperties(IXidMLNode rootXidMLNode)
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

		internal void Update()
		{
			if (GetParentComponent() != null)
			{
				UpdateComponentNavigator(GetParentComponent());
			}
		}

		/// <summary>
		/// Throws XidMLProcessingException, with the XPath as its message, when the component has
		/// no ./Properties child; such a component cannot receive changes.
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
		/// Format_1 must already exist, but the WordUnpackingEnabled child is created on first use.
		/// The value is stored as True or False, which bool.TryParse reads back in any letter case.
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
		/// A missing element gives true. Text that is present but fails to parse gives false,
		/// because TryParse sets its out value to false on failure; for example, yes reads as
		/// false.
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
		/// Returns false both when the element is missing and when its text does not parse.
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
