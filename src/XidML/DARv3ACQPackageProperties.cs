/*
 * Exposes DataSourceID from a Properties element and copies each change into an owning component.
 * A successful set writes the element text and calls Update. Update replaces the component's
 * ./Properties node with this object's XML and calls the component's Update.
 */
using System;
using System.Globalization;
using System.Xml.XPath;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
	internal class DARv3ACQPackageProperties : IRIG106Ch4PackageProperties,
	                                           IDARv3ACQPackageProperties
	{
		internal DARv3ACQPackageProperties()
		{
		}

		internal DARv3ACQPackageProperties(string xml)
		{
			InitialiseWithXML(xml);
		}

		internal DARv3ACQPackageProperties(XPathNavigator navigator)
		{
			if (navigator == null)
			{
				throw new ArgumentNullException("navigator");
			}
			InitialiseWithNavigator(navigator, "Properties");
		}

		internal DARv3ACQPackageProperties(IXidMLNode rootXidMLNode)
		{
			if (rootXidMLNode == null)
			{
				throw new ArgumentNullException("rootXidMLNode");
			}

			XPathNavigator aNavigator = (rootXidMLNode as XidMLNode).RootNavigator;
			InitialiseWithNavigator(aNavigator, "Properties");
		}

		public string DataSourceID
		{
			get { return GetDataSourceID(); }
			set { SetDataSourceID(value); }
		}

		internal void Update()
		{
			if (GetParentComponent() != null)
			{
				UpdateComponentNavigator(GetParentComponent());
			}
		}

		/// <summary>
		/// Virtual here, so a subclass can change how the Properties XML is pushed into the
		/// component. A component without ./Properties causes XidMLProcessingException.
		/// </summary>
		protected virtual void UpdateComponentNavigator(IFtiComponent component)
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
		/// Update runs only after a successful write. A missing DataSourceID element throws, and
		/// nothing is passed on.
		/// </summary>
		private void SetDataSourceID(string value)
		{
			var n = GetNodeAtXPath("./DataSourceID");
			if (n != null)
			{
				n.Value = value;
				Update();
			}
			else
			{
				throw new XidMLProcessingException(
					string.Format(CultureInfo.InvariantCulture, "'DataSourceID' element expected"));
			}
		}

		private string GetDataSourceID()
		{
			var d = GetValueAtXPath("./DataSourceID");
			return d;
		}
	}
}
