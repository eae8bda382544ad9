using System;
using System.Xml;
using System.Xml.XPath;

using IXVIVEL.XML;

namespace IXVIVEL.XML
{
	/// <summary>
	/// Container for an XmlDocument. Can serve as an element in IXMLFile datastructures.
	/// </summary>
	[Serializable()]
	public class XMLFile : IXMLFile
	{
		private System.Xml.XmlDocument XMLDocumentObject = null;
		private System.Xml.XmlNode XMLDocumentRootNode = null;

		/// <summary>
		/// Creates a new XMLFile instance
		/// </summary>
		public XMLFile()
		{
		}

		/// <summary>
		/// Get or set the XmlDocument object.
		/// </summary>
		/// <summary>
		/// Handle to main xml document.
		/// </summary>
		public System.Xml.XmlDocument DocumentObject
		{
			get { return XMLDocumentObject; }
			set
			{
				XMLDocumentObject = value;
				// The root is cached here, so later changes to the document's root element are not
				// seen until the document is set again; a null value throws here.
				XMLDocumentRootNode = XMLDocumentObject.DocumentElement;
			}
		}

		/// <summary>
		/// Returns the root node of the Xml doucument. A copy of it is returned
		/// </summary>
		public System.Xml.XmlNode RootNode
		{
			// Callers get a deep clone, so edits to the returned node do not reach the stored
			// document.
			get { return XMLDocumentRootNode.Clone(); }
		}

		/// <summary>
		/// Get an xpathnavigator on the xmldocument
		/// </summary>
		public System.Xml.XPath.XPathNavigator XPathNavigator
		{
			// The navigator starts at the root element, not the document node, so XPath
			// expressions run relative to the root.
			get { return XMLDocumentRootNode.CreateNavigator(); }
		}

		/// <summary>
		/// Get the filename of the xml file
		/// </summary>
		public string FileName
		{
			get
			{
				// BaseURI is empty for a document not loaded from a file or URI, and Uri then
				// throws; LocalPath turns a file URI into a local path.
				Uri u = new Uri(XMLDocumentObject.BaseURI);
				return u.LocalPath;
			}
		}

		/// <summary>
		/// Handle to xml document
		/// </summary>
		/// <param name="XmlDocument"></param>
		/// <returns></returns>
		[Obsolete("Use properties")]
		public Base.StatusCode GetDocumentObject(ref System.Xml.XmlDocument XmlDocument)
		{
			Base.StatusCode sc = new Base.StatusCode();
			XmlDocument = XMLDocumentObject;
			return sc;
		}

		/// <summary>
		/// Handle to xml document
		/// </summary>
		/// <param name="XmlDocument"></param>
		/// <returns></returns>
		[Obsolete("Use properties")]
		public Base.StatusCode StoreDocumentObject(System.Xml.XmlDocument XmlDocument)
		{
			Base.StatusCode sc = new Base.StatusCode();
			XMLDocumentObject = XmlDocument;
			// Kept in step with the DocumentObject setter so the cached root always belongs to the
			// stored document.
			XMLDocumentRootNode = XmlDocument.DocumentElement;
			return sc;
		}

		/// <summary>
		/// Root node in XML
		/// </summary>
		/// <param name="RootNode"></param>
		/// <returns></returns>
		[Obsolete("Use properties")]
		public Base.StatusCode GetRootElement(ref System.Xml.XmlNode RootNode)
		{
			Base.StatusCode sc = new Base.StatusCode();
			RootNode = XMLDocumentRootNode;
			return sc;
		}

		/// <summary>
		/// XPathNavigator
		/// </summary>
		/// <param name="xpathNavigator"></param>
		/// <returns></returns>
		[Obsolete("Use properties")]
		public Base.StatusCode GetXPathNavigator(ref System.Xml.XPath.XPathNavigator xpathNavigator)
		{
			Base.StatusCode sc = new Base.StatusCode();
			xpathNavigator = XMLDocumentRootNode.CreateNavigator();
			return sc;
		}

		/// <summary>
		/// Get the name of the rootElement
		/// </summary>
		/// <returns></returns>
		[Obsolete("Easily accessible using the RootNode property")]
		public string GetRootNodeName()
		{
			return XMLDocumentRootNode.Name;
		}

		/// <summary>
		/// Get the filename of the xml file
		/// </summary>
		/// <returns></returns>
		[Obsolete("Use properties")]
		public string GetFileName()
		{
			string fn = "";
			System.Xml.XmlDocument xmlDocument = null;
			this.GetDocumentObject(ref xmlDocument);
			// Only a document that was never set yields the empty string; a set document with an
			// empty BaseURI still throws in the Uri constructor.
			if (xmlDocument != null)
			{
				Uri u = new Uri(xmlDocument.BaseURI);
				fn = u.LocalPath;
			}
			return fn;
		}
	}
}
