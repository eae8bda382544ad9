/*
 * Keeps an XidML document and, next to it, one name-keyed dictionary per component type, and makes
 * every add, remove, lookup and count go through both. Adding a component checks its name against
 * this file and all its auxiliary files, can rename it, wires its update delegate and parent file
 * back to this object, appends a copy of its markup under the matching list node and records it in
 * the type's dictionary. Auxiliary files are other IXidMLFile objects held by path, or by
 * "prefix:path", and most queries recurse into them after searching locally. Later edits to a
 * component reach the document only through the update delegates, which replace the matching node.
 * Insert and remove notifications go to the file's event manager, and a handler that throws is
 * unsubscribed.
 */
using IXVIVEL.Base;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Builder;
using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XidML.Descriptors.Builder;
using IXVIVEL.XidML.Instrumentation;
using IXVIVEL.XidML.Utilities;
using IXVIVEL.XML;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.XPath;

namespace IXVIVEL.XidML
{
	/// <summary>
	/// Summary description for XidMLFile.
	/// </summary>
	public class XidMLFile : XMLFile, IXidMLFile, IFtiComponent, IXidMLObject
	{
		/// <summary>
		/// Null for a main file. It is set through StoreParentXidMLFile when this file is loaded as
		/// an auxiliary of another; IsMainXidMLFile, GetMainXidMLFile and GetParentFileName all
		/// read it.
		/// </summary>
		private IXidMLFile mParentXidMLFile;
		/// <summary>
		/// Keyed by the URL as given, or by "prefix:URL" for files added with a prefix (see
		/// GetAuxiliaryFileKey). Existence, lookup, count and list methods recurse into each value.
		/// </summary>
		private Dictionary<string, IXidMLFile> mAuxiliaryFiles;
		/// <summary>
		/// Maps each type string to its per-type dictionary; both constructors register the same
		/// twelve entries. Most methods throw NonExistingXidMLTypeException for a type string that
		/// is not a key here.
		/// </summary>
		internal Dictionary<string, Dictionary<string, IFtiComponent>> mComponentTypes;
		/// <summary>
		/// Each per-type dictionary holds only the components that belong to this file, keyed by
		/// name; components of auxiliary files live in those files' own dictionaries.
		/// </summary>
		private Dictionary<string, IFtiComponent> mParameterSet;
		private Dictionary<string, IFtiComponent> mParameterUnitSet;
		private Dictionary<string, IFtiComponent> mParameterGroupSet;
		private Dictionary<string, IFtiComponent> mInstrumentSet;
		private Dictionary<string, IFtiComponent> mInstrumentGroupSet;
		private Dictionary<string, IFtiComponent> mPackageSet;
		private Dictionary<string, IFtiComponent> mPackageGroupSet;
		private Dictionary<string, IFtiComponent> mAlgorithmSet;
		private Dictionary<string, IFtiComponent> mAlgorithmGroupSet;
		private Dictionary<string, IFtiComponent> mDataLinkSet;
		private Dictionary<string, IFtiComponent> mDataLinkGroupSet;
		private Dictionary<string, IFtiComponent> mAddenda;
		/// <summary>
		/// One per file. AddComponent, AddManyComponent and ProcessExistingComponent hand it to
		/// FtiComponent instances, and both notify methods walk its handler lists.
		/// </summary>
		private readonly XidMLEventManager mEventManager;
		private DebugLogger mDebugLogger;
		/// <summary>
		/// Static, so it counts across all instances; InitialiseLog uses it to give each logger its
		/// own file name.
		/// </summary>
		private static int mInstanceCount;

		#region Private Methods

		/// <summary>
		/// Picks the housekeeping helper by runtime type. The first matching case wins, so a
		/// component that implements several of these interfaces is treated as the earliest one
		/// listed. Any type not listed throws InvalidComponentTypeException, which makes every add
		/// path reject it.
		/// </summary>
		private void DoComponentHouskeeping(IFtiComponent component)
		{
			switch (component)
			{
				case IXVIVEL.XidML.IParameter parameter:
					DoParameterHousekeeping(parameter);
					break;
				case IParameterUnit parameterUnit:
					DoParameterUnitHousekeeping(parameterUnit);
					break;
				case IPackage package:
					DoPackageHousekeeping(package);
					break;
				case IXVIVEL.XidML.Instrumentation.IInstrument instrument:
					DoInstrumentHousekeeping(instrument);
					break;
				case ILink link:
					DoLinkHousekeeping(link);
					break;
				case IAlgorithm algorithm:
					DoAlgorithmHousekeeping(algorithm);
					break;
				case IXidMLGroup group:
					DoGroupHousekeeping(group);
					break;
				default:
					throw new InvalidComponentTypeException();
			}
		}

		private void DoParameterUnitHousekeeping(IParameterUnit parameterUnit)
		{
			// Only the concrete ParameterUnit class is wired; another IParameterUnit
			// implementation passes through with no delegate and no parent file.
			if (parameterUnit is ParameterUnit pu)
			{
				// With the delegate set, the unit's own later changes call back into
				// UpdateComponentNavigator and replace its node in this document.
				pu.UpdateDelegate = UpdateParameterUnitDelegate;
				// The stored parent file is what RemoveComponent follows when a component is not
				// in this file's own dictionary.
				pu.StoreParentXidMLFile(this);
			}
		}

		private void DoParameterHousekeeping(IXVIVEL.XidML.IParameter parameter)
		{
			// As for units, only the concrete Parameter class receives the delegate and the parent
			// file.
			if (parameter is IXVIVEL.XidML.Parameter p)
			{
				p.UpdateDelegate = UpdateParameterDelegate;
				p.StoreParentXidMLFile(this);
			}
		}

		private void DoPackageHousekeeping(IPackage package)
		{
			if (package is Package p)
			{
				p.UpdateDelegate = UpdatePackageDelegate;
				p.StoreParentXidMLFile(this);
			}
		}

		private void DoGroupHousekeeping(IXidMLGroup group)
		{
			// Groups get only their parent file and no update delegate, so a group's own edits are
			// not written back through this file.
			if (group is XidMLGroup g)
			{
				g.StoreParentXidMLFile(this);
			}
		}

		private void DoDocumentationHousekeeping(IDocumentation documentation)
		{
			// Documentation has its own delegate because it is written back to the ./Documentation
			// child of the root, not to a component path.
			if (documentation is XidMLDocumentation d)
			{
				d.UpdateDelegate = UpdateDocumentationDelegate;
				d.StoreParentXidMLFile(this);
			}
		}

		/// <summary>
		/// Each of these delegate types matches one Update*Delegate method; the concrete component
		/// classes store it in their UpdateDelegate property.
		/// </summary>
		internal delegate void ParameterUpdateDelegate(IXVIVEL.XidML.IParameter parameter);

		internal void UpdateParameterDelegate(IXVIVEL.XidML.IParameter parameter)
		{
			// Parameters, units, instruments, packages, algorithms and links all funnel into the
			// same node replacement.
			UpdateComponentNavigator(parameter);
		}

		internal delegate void ParameterUnitUpdateDelegate(IParameterUnit parameterUnit);

		internal void UpdateParameterUnitDelegate(IParameterUnit parameterUnit)
		{
			UpdateComponentNavigator(parameterUnit);
		}

		private void DoInstrumentHousekeeping(IXVIVEL.XidML.Instrumentation.IInstrument instrument)
		{
			if (instrument is IXVIVEL.XidML.Instrumentation.Instrument i)
			{
				i.UpdateDelegate = UpdateInstrumentDelegate;
				i.StoreParentXidMLFile(this);
			}
		}

		private void DoLinkHousekeeping(ILink link)
		{
			if (link is IXVIVEL.XidML.Link l)
			{
				l.UpdateDelegate = UpdateLinkDelegate;
				l.StoreParentXidMLFile(this);
			}
		}

		private void DoAlgorithmHousekeeping(IAlgorithm algorithm)
		{
			if (algorithm is Algorithm a)
			{
				a.UpdateDelegate = UpdateAlgorithmDelegate;
				a.StoreParentXidMLFile(this);
			}
		}

		internal delegate void InstrumentUpdateDelegate(IXVIVEL.XidML.Instrumentation.IInstrument instrument);

		internal void UpdateInstrumentDelegate(IXVIVEL.XidML.Instrumentation.IInstrument instrument)
		{
			UpdateComponentNavigator(instrument);
		}

		internal delegate void PackageUpdateDelegate(IPackage package);

		internal void UpdatePackageDelegate(IPackage package)
		{
			UpdateComponentNavigator(package);
		}

		internal delegate void DocumentationUpdateDelegate(IDocumentation documentation);

		internal void UpdateDocumentationDelegate(IDocumentation documentation)
		{
			// A null argument is rejected before any navigator work.
			if (documentation is null)
				throw new ArgumentNullException("documentation");
			var fileNavigator = XPathNavigator;
			var newNavigator = documentation.GetXPathNavigator();
			// Only an existing Documentation element is replaced; when the root has none, nothing
			// is written. AddDocumentation is the path that inserts one.
			var existingNode = fileNavigator.SelectSingleNode("./Documentation");
			if (existingNode != null)
			{
				fileNavigator.MoveTo(existingNode);
				existingNode.ReplaceSelf(newNavigator);
			}
		}

		internal delegate void AlgorithmUpdateDelegate(IAlgorithm algorithm);

		internal void UpdateAlgorithmDelegate(IAlgorithm algorithm)
		{
			UpdateComponentNavigator(algorithm);
		}

		internal delegate void LinkUpdateDelegate(ILink link);

		internal void UpdateLinkDelegate(ILink link)
		{
			UpdateComponentNavigator(link);
		}

		protected virtual void UpdateComponentNavigator(IFtiComponent component)
		{
			// Replaces the component's node in this document with its current markup.
			if (component is null)
				throw new ArgumentNullException("component");

			var fileNavigator = XPathNavigator;
			var newNavigator = component.GetXPathNavigator();
			// The helper may give several candidate paths for one component; they are tried in
			// order.
			XidMLComponentInfo.GetXPathForComponent(component.Name, component, out string[] xpa);
			for (int i = 0; i < xpa.Length; i++)
			{
				// The first path that selects a node is the one replaced, and the loop stops
				// there. If no path matches, the document is left unchanged and nothing is
				// reported.
				var existingNode = fileNavigator.SelectSingleNode(xpa[i]);
				if (existingNode != null)
				{
					fileNavigator.MoveTo(existingNode);
					existingNode.ReplaceSelf(newNavigator);
					break;
				}
			}
		}

		#endregion

		#region IFtiComponent Interface

		public IXidMLNode GetRootXidMLNode()
		{
			return RootXidMLNode;
		}

		/// <summary>
		/// The path the document was loaded from, empty for a document that has none. A file's
		/// name comes from where it is stored, so it cannot be set here.
		/// </summary>
		public string Name
		{
			get { return string.IsNullOrEmpty(DocumentObject.BaseURI) ? "" : FileName; }
			set { throw new NotSupportedException("The name of a XidML file is the path it is loaded from"); }
		}

		/// <summary>
		/// Held in an Enabled attribute of the root, as for every component; a missing attribute
		/// reads as the schema default.
		/// </summary>
		public bool Enabled
		{
			get
			{
				// Starts from the schema default, and only the strings "false" (in any case) or
				// "0" turn it off. XPathNavigator.GetAttribute returns an empty string for a
				// missing attribute, so ToUpper is not called on null and a missing attribute
				// keeps the default.
				bool enabled = SchemaDefaults.ComponentDefaults.Enabled;
				string enabledValue = XPathNavigator.GetAttribute("Enabled", "");
				if (enabledValue.ToUpper() == "FALSE" || enabledValue == "0")
				{
					enabled = false;
				}
				return enabled;
			}
			set
			{
				// Writes lowercase "true" or "false", updating an existing attribute in place or
				// adding one when the root has none.
				string enabledString = value ? "true" : "false";
				IXidMLNode enabledAttribute = RootXidMLNode.SelectSingleNode("./@Enabled");
				if (enabledAttribute != null)
				{
					enabledAttribute.Value = enabledString;
				}
				else
				{
					RootXidMLNode.AddAttribute("Enabled", enabledString);
				}
			}
		}

		public bool SupportsModes
		{
			// Compares enum values, so it depends on their declared order. Version is read from
			// the document each time, and an unknown version string maps to V3_0_0, which gives
			// false.
			get { return Version >= SupportedXidMLVersions.V3_1_0; }
		}

		/// <summary>
		/// A deep copy: the document is written to memory and read back as a new file.
		/// </summary>
		public IFtiComponent Clone()
		{
			using (var stream = new MemoryStream())
			{
				// The whole document is serialized into memory, so the copy shares no nodes with
				// this file.
				DocumentObject.Save(stream);
				// The stream is rewound so the reader starts at the first byte and not at the end
				// of what was just written.
				stream.Position = 0;
				// The reader is created for this file's current version; the result is cast with
				// as, so a reader result that is not an IFtiComponent comes back as null.
				return new XidMLFileReader(Version).ReadFile(stream) as IFtiComponent;
			}
		}

		/// <summary>
		/// A copy of the file, as Clone gives it.
		/// </summary>
		public IFtiComponent ShallowClone()
		{
			// Returns the same full copy as Clone.
			return Clone();
		}

		public IFtiComponent CloneXXX()
		{
			// Returns the same full copy as Clone.
			return Clone();
		}

		public IXidMLExtension CreateXidMLExtension()
		{
			// Creates the addendum without attaching it; CreateAndAddXidMLExtension is the variant
			// that also adds it to the root.
			return new XidMLAddendum();
		}

		public IXidMLExtension CreateAndAddXidMLExtension()
		{
			IXidMLExtension addendum = CreateXidMLExtension();
			// Throws DuplicateAddendumException if an addendum with the same prefix and URI is
			// already on the root.
			AddExtension(addendum);
			return addendum;
		}

		public IXidMLExtension CreateXidMLExtension(string namespaceIdentifier, string namespaceUri, string vendorName)
		{
			// Empty strings are rejected as well as null, all with ArgumentNullException.
			if (string.IsNullOrEmpty(namespaceIdentifier))
				throw new ArgumentNullException("namespaceIdentifier");
			if (string.IsNullOrEmpty(namespaceUri))
				throw new ArgumentNullException("namespaceUri");
			if (string.IsNullOrEmpty(vendorName))
				throw new ArgumentNullException("vendorName");
			return new XidMLAddendum(namespaceIdentifier, namespaceUri, vendorName);
		}

		public IXidMLExtension CreateAndAddXidMLExtension(string namespaceIdentifier, string namespaceUri, string vendorName)
		{
			// The three arguments are checked by CreateXidMLExtension before anything is added.
			IXidMLExtension addendum = CreateXidMLExtension(namespaceIdentifier, namespaceUri, vendorName);
			AddExtension(addendum);
			return addendum;
		}

		/// <summary>
		/// As for a component, the Addendum is appended to the root, and only one per namespace is
		/// allowed.
		/// </summary>
		public void AddExtension(IXidMLExtension extension)
		{
			if (extension is null)
				throw new ArgumentNullException("extension");

			// Uniqueness is judged by the prefix and URI pair, using the same query as
			// ExtensionExists.
			if (ExtensionExists(extension.NamespacePrefix, extension.NamespaceURI))
			{
				throw new DuplicateAddendumException(string.Format(CultureInfo.InstalledUICulture,
					"An Addendum with the namespace prefix '{0}' and namespace URI '{1}' already exists",
					extension.NamespacePrefix, extension.NamespaceURI));
			}
			// The extension must derive from XidMLObject, because its root node is reached through
			// that cast. Its node is appended as the last child of the root and the file is
			// recorded as its parent component.
			RootXidMLNode.AppendChild(((XidMLObject)extension).GetRootXidMLNode());
			((XidMLObject)extension).StoreParentComponent(this);
		}

		public bool ExtensionExists(IXidMLExtension extension)
		{
			if (extension is null)
				throw new ArgumentNullException("extension");
			return ExtensionExists(extension.NamespacePrefix, extension.NamespaceURI);
		}

		public bool ExtensionExists(string namespacePrefix, string namespaceURI)
		{
			if (string.IsNullOrEmpty(namespacePrefix))
				throw new ArgumentNullException("namespacePrefix");
			if (string.IsNullOrEmpty(namespaceURI))
				throw new ArgumentNullException("namespaceURI");

			// Matches an Addendum child of the root that has any attribute or any child element in
			// the prefix. For prefix "ns" the query is "./Addendum[@ns:* or ns:*]", with "ns"
			// bound to namespaceURI during the query.
			string namespaceFilter = string.Format(CultureInfo.InstalledUICulture, "./Addendum[@{0}:* or {0}:*]", namespacePrefix);
			return RootXidMLNode.NodeExists(namespaceFilter, namespacePrefix, namespaceURI);
		}

		/// <summary>
		/// Null when the root holds no Addendum in the IXVIVEL namespace.
		/// </summary>
		public IXidMLExtension GetIXVIVELXidMLExtension()
		{
			IXidMLAddendum xidMLExtension = null;
			string xpathFilter = string.Format("./Addendum[@{0}:* or {0}:*]", XidMLConstants.AddendumNameSpacePrefix);
			// Uses the library's own prefix and URI constants, and takes the first matching
			// Addendum.
			IXidMLNode xidMLNode = RootXidMLNode.SelectSingleNode(xpathFilter, XidMLConstants.AddendumNameSpacePrefix, XidMLConstants.AddendumNameSpaceUri);
			if (xidMLNode != null)
			{
				// Each call wraps the node in a new XidMLAddendum, so two calls return different
				// objects over the same node.
				xidMLExtension = new XidMLAddendum(xidMLNode);
				((XidMLObject)xidMLExtension).StoreParentComponent(this);
			}
			return xidMLExtension;
		}

		/// <summary>
		/// The path of the file this one is an auxiliary file of, empty for a main file or one
		/// with no path.
		/// </summary>
		public string GetParentFileName()
		{
			// A parent that is not an XidMLFile, or no parent at all, gives an empty string.
			var parentXidMLFile = mParentXidMLFile as XidMLFile;
			return parentXidMLFile != null ? parentXidMLFile.Name : "";
		}

		public XPathNavigator GetXPathNavigator()
		{
			return XPathNavigator;
		}

		/// <summary>
		/// The file takes the document the navigator belongs to.
		/// </summary>
		public void StoreXPathNavigator(XPathNavigator xPathNavigator)
		{
			// The navigator must implement IHasXmlNode, as navigators over an XmlDocument do. The
			// file then takes over the whole owning document, not only the subtree under that
			// node.
			XmlNode node = ((IHasXmlNode)xPathNavigator).GetNode();
			DocumentObject = node as XmlDocument ?? node.OwnerDocument;
		}

		public XmlNode GetRootNode()
		{
			return RootNode;
		}

		/// <summary>
		/// The file takes the document the node belongs to.
		/// </summary>
		public void StoreRootNode(XmlNode rootNode)
		{
			// A node that is itself the XmlDocument is used directly; any other node brings in its
			// OwnerDocument.
			DocumentObject = rootNode as XmlDocument ?? rootNode.OwnerDocument;
		}

		public string GetValueAtXPath(string xPath)
		{
			if (xPath is null)
				throw new ArgumentNullException("xPath");
			// The path is evaluated from the root node of the document.
			return RootXidMLNode.SelectNodeValue(xPath);
		}

		public bool NodeExists(string xPath)
		{
			if (xPath is null)
				throw new ArgumentNullException("xPath");
			// The path is evaluated from the root node, and only this document is searched, not
			// auxiliary files.
			return RootXidMLNode.NodeExists(xPath);
		}

		#endregion

		#region Constructors
		/// <summary>
		/// Holds the component factories for the version fixed at construction; every CreateAndAdd
		/// method builds its component through it.
		/// </summary>
		private readonly IXidMLInterfaceManager mInterfaceManager = null;

		/// <summary>
		/// Runs the same steps as the version constructor with V3_0_0. A call with no arguments
		/// binds here, because C# prefers an overload that needs no optional parameters.
		/// </summary>
		public XidMLFile()
		{
			mInterfaceManager = new XidMLInterfaceManager(SupportedXidMLVersions.V3_0_0);

			mEventManager = new XidMLEventManager();
			mAuxiliaryFiles = new Dictionary<string, IXidMLFile>();
			mComponentTypes = new Dictionary<string, Dictionary<string, IFtiComponent>>();
			mParameterSet = new Dictionary<string, IFtiComponent>();
			mParameterUnitSet = new Dictionary<string, IFtiComponent>();
			mParameterGroupSet = new Dictionary<string, IFtiComponent>();
			mInstrumentSet = new Dictionary<string, IFtiComponent>();
			mInstrumentGroupSet = new Dictionary<string, IFtiComponent>();
			mPackageSet = new Dictionary<string, IFtiComponent>();
			mPackageGroupSet = new Dictionary<string, IFtiComponent>();
			mAlgorithmSet = new Dictionary<string, IFtiComponent>();
			mAlgorithmGroupSet = new Dictionary<string, IFtiComponent>();
			mDataLinkSet = new Dictionary<string, IFtiComponent>();
			mDataLinkGroupSet = new Dictionary<string, IFtiComponent>();
			mAddenda = new Dictionary<string, IFtiComponent>();

			// The type strings registered here are the keys every other method accepts; a type
			// missing here cannot be added, counted or looked up.
			mComponentTypes.Add("ParameterSet", mParameterSet);
			mComponentTypes.Add("ParameterUnitSet", mParameterUnitSet);
			mComponentTypes.Add("ParameterGroupSet", mParameterGroupSet);
			mComponentTypes.Add("InstrumentSet", mInstrumentSet);
			mComponentTypes.Add("InstrumentGroupSet", mInstrumentGroupSet);
			mComponentTypes.Add("PackageSet", mPackageSet);
			mComponentTypes.Add("PackageGroupSet", mPackageGroupSet);
			mComponentTypes.Add("AlgorithmSet", mAlgorithmSet);
			mComponentTypes.Add("AlgorithmGroupSet", mAlgorithmGroupSet);
			mComponentTypes.Add("DataLinkSet", mDataLinkSet);
			mComponentTypes.Add("DataLinkGroupSet", mDataLinkGroupSet);
			mComponentTypes.Add("Addenda", mAddenda);

			// The new document is just an empty root, for example <xidml Version='3.0.0'/>, in no
			// namespace; the set and list nodes are added later as components arrive.
			string version = GetVersionString(SupportedXidMLVersions.V3_0_0);
			var doc = new XmlDocument();
			var xidmlString = $"<xidml Version='{version}'/>";
			doc.LoadXml(xidmlString);
			StoreDocumentObject(doc);
			XmlNode docRoot = doc.DocumentElement;
			XPathNavigator nav = docRoot.CreateNavigator();
			nav.MoveToFirstChild();
		}

		public XidMLFile(SupportedXidMLVersions xidMLVersion = SupportedXidMLVersions.V3_0_0)
		{
            // The factories follow the requested version, so components created through this file
            // match the Version attribute written below.
            mInterfaceManager = new XidMLInterfaceManager(xidMLVersion);

			mEventManager = new XidMLEventManager();
			mAuxiliaryFiles = new Dictionary<string, IXidMLFile>();
			mComponentTypes = new Dictionary<string, Dictionary<string, IFtiComponent>>();
			mParameterSet = new Dictionary<string, IFtiComponent>();
			mParameterUnitSet = new Dictionary<string, IFtiComponent>();
			mParameterGroupSet = new Dictionary<string, IFtiComponent>();
			mInstrumentSet = new Dictionary<string, IFtiComponent>();
			mInstrumentGroupSet = new Dictionary<string, IFtiComponent>();
			mPackageSet = new Dictionary<string, IFtiComponent>();
			mPackageGroupSet = new Dictionary<string, IFtiComponent>();
			mAlgorithmSet = new Dictionary<string, IFtiComponent>();
			mAlgorithmGroupSet = new Dictionary<string, IFtiComponent>();
			mDataLinkSet = new Dictionary<string, IFtiComponent>();
			mDataLinkGroupSet = new Dictionary<string, IFtiComponent>();
			mAddenda = new Dictionary<string, IFtiComponent>();

			mComponentTypes.Add("ParameterSet", mParameterSet);
			mComponentTypes.Add("ParameterUnitSet", mParameterUnitSet);
			mComponentTypes.Add("ParameterGroupSet", mParameterGroupSet);
			mComponentTypes.Add("InstrumentSet", mInstrumentSet);
			mComponentTypes.Add("InstrumentGroupSet", mInstrumentGroupSet);
			mComponentTypes.Add("PackageSet", mPackageSet);
			mComponentTypes.Add("PackageGroupSet", mPackageGroupSet);
			mComponentTypes.Add("AlgorithmSet", mAlgorithmSet);
			mComponentTypes.Add("AlgorithmGroupSet", mAlgorithmGroupSet);
			mComponentTypes.Add("DataLinkSet", mDataLinkSet);
			mComponentTypes.Add("DataLinkGroupSet", mDataLinkGroupSet);
			mComponentTypes.Add("Addenda", mAddenda);


            // The Version attribute is written from the same mapping that GetVersionInfo reverses,
            // so Version reads back the version passed in; for example V3_1_0 becomes "3.1.0" and
            // back.
            string version = GetVersionString(xidMLVersion);
            var doc = new XmlDocument();
			string xidmlString = $"<xidml Version='{version}'/>";
			doc.LoadXml(xidmlString);
			StoreDocumentObject(doc);
			XmlNode docRoot = doc.DocumentElement;
			var nav = docRoot.CreateNavigator();
			nav.MoveToFirstChild();
		}

        /// <summary>
        /// Any version not listed maps to "3.0.0", so V3_0_0 and unknown values give the same
        /// string.
        /// </summary>
        internal static string GetVersionString(SupportedXidMLVersions xidMLVersion)
		{
			return xidMLVersion switch
			{
				SupportedXidMLVersions.V3_0_1 => "3.0.1",
				SupportedXidMLVersions.V3_1_0 => "3.1.0",
				_ => "3.0.0",
			};
		}

        /// <summary>
        /// Reverse of GetVersionString. An unknown string such as "2.0" maps to V3_0_0.
        /// </summary>
        internal static SupportedXidMLVersions GetVersionInfo(string xidMLVersion)
		{
			return xidMLVersion switch
			{
				"3.0.1" => SupportedXidMLVersions.V3_0_1,
				"3.1.0" => SupportedXidMLVersions.V3_1_0,
				_ => SupportedXidMLVersions.V3_0_0,
			};
		}

		#endregion

		#region Properties


		internal IXidMLNode RootXidMLNode
		{
			// Each access builds a new XidMLNode over the base class's navigator, so nothing is
			// cached between calls.
			get { return new XidMLNode(XPathNavigator); }
		}

		public string XidMLVersion
		{
			get { return getXidMLVersion(); }
		}

		private string getXidMLVersion()
		{
			// Reads Version in the navigator's namespace, which is empty for the root this class
			// creates; a missing attribute gives an empty string, which GetVersionInfo maps to
			// V3_0_0.
			return XPathNavigator.GetAttribute("Version", XPathNavigator.NamespaceURI);
		}

		public SupportedXidMLVersions Version
		{
			get { return GetVersion(); }
		}

		private SupportedXidMLVersions GetVersion()
		{
			// Re-read on each access, so it follows any edit made to the Version attribute.
			return GetVersionInfo(getXidMLVersion());
		}

		public IXidMLFile ParentXidMLFile
		{
			get { return GetParentXidMLFile(); }
		}

		public IXidMLFile MainXidMLFile
		{
			// Walks up through parent files until it reaches one with no parent.
			get { return GetMainXidMLFile(); }
		}

		public IList<string> AuxiliaryFileNames
		{
			// Returns a read-only copy of the keys, so files added with a prefix appear as
			// "prefix:URL".
			get { return GetAuxiliaryFileList(); }
		}

		public IXidMLFileList AuxiliaryFiles
		{
			// Built fresh on each access from the auxiliary file dictionary.
			get { return GetAuxiliaryFileObjectList(); }
		}

		public IList<IXVIVEL.XidML.IParameter> Parameters
		{
			get
			{
				// The list includes the parameters of all auxiliary files, found recursively, not
				// only this file's own.
				IFtiComponentList list = GetParameterList();
				var instanceList = new List<IXVIVEL.XidML.IParameter>();
				foreach (IFtiComponent component in list)
				{
					// Each entry is cast with as, so an entry that is not an IParameter would
					// appear as null.
					instanceList.Add(component as IXVIVEL.XidML.IParameter);
				}
				// A read-only snapshot: components added to the file afterwards do not show up in
				// it.
				return instanceList.AsReadOnly();
			}
		}

		public IList<IParameterUnit> ParameterUnits
		{
			get
			{
				// Built the same way as Parameters, from this file and its auxiliary files.
				IFtiComponentList list = GetParameterUnitList();
				var instanceList = new List<IParameterUnit>();
				foreach (IFtiComponent component in list)
				{
					instanceList.Add(component as IParameterUnit);
				}
				return instanceList.AsReadOnly();
			}
		}

		public IList<IXidMLGroup> ParameterGroups
		{
			get
			{
				// Parameter groups are read like the other lists, including those from auxiliary
				// files.
				IFtiComponentList list = GetParameterGroupList();
				var instanceList = new List<IXidMLGroup>();
				foreach (IFtiComponent component in list)
				{
					instanceList.Add(component as IXidMLGroup);
				}
				return instanceList.AsReadOnly();
			}
		}

		public IList<IPackage> Packages
		{
			get
			{
				// Packages from this file and from every auxiliary file, as a read-only snapshot.
				IFtiComponentList list = GetPackageList();
				var instanceList = new List<IPackage>();
				foreach (IFtiComponent component in list)
				{
					instanceList.Add(component as IPackage);
				}
				return instanceList.AsReadOnly();
			}
		}

		public IList<IXidMLGroup> PackageGroups
		{
			get
			{
				IFtiComponentList list = GetPackageGroupList();
				var instanceList = new List<IXidMLGroup>();
				foreach (IFtiComponent component in list)
				{
					instanceList.Add(component as IXidMLGroup);
				}
				return instanceList.AsReadOnly();
			}
		}

		public IList<IXVIVEL.XidML.Instrumentation.IInstrument> Instruments
		{
			get
			{
				// Instruments from this file and from every auxiliary file, as a read-only
				// snapshot.
				IFtiComponentList list = GetInstrumentList();
				var instanceList = new List<IXVIVEL.XidML.Instrumentation.IInstrument>();
				foreach (IFtiComponent component in list)
				{
					instanceList.Add(component as IXVIVEL.XidML.Instrumentation.IInstrument);
				}
				return instanceList.AsReadOnly();
			}
		}

		public IList<IXidMLGroup> InstrumentGroups
		{
			get
			{
				IFtiComponentList list = GetInstrumentGroupList();
				var instanceList = new List<IXidMLGroup>();
				foreach (IFtiComponent component in list)
				{
					instanceList.Add(component as IXidMLGroup);
				}
				return instanceList.AsReadOnly();
			}
		}

		public IList<ILink> Links
		{
			get
			{
				// Links are held under the type string "DataLinkSet".
				IFtiComponentList list = GetLinkList();
				var instanceList = new List<ILink>();
				foreach (IFtiComponent component in list)
				{
					instanceList.Add(component as ILink);
				}
				return instanceList.AsReadOnly();
			}
		}

		public IList<IXidMLGroup> LinkGroups
		{
			get
			{
				// Link groups are held under "DataLinkGroupSet".
				IFtiComponentList list = GetLinkGroupList();
				var instanceList = new List<IXidMLGroup>();
				foreach (IFtiComponent component in list)
				{
					instanceList.Add(component as IXidMLGroup);
				}
				return instanceList.AsReadOnly();
			}
		}

		public IList<IAlgorithm> Algorithms
		{
			get
			{
				// Algorithms from this file and from every auxiliary file, as a read-only
				// snapshot.
				IFtiComponentList list = GetAlgorithmList();
				var instanceList = new List<IAlgorithm>();
				foreach (IFtiComponent component in list)
				{
					instanceList.Add(component as IAlgorithm);
				}
				return instanceList.AsReadOnly();
			}
		}

		public IList<IXidMLGroup> AlgorithmGroups
		{
			get
			{
				IFtiComponentList list = GetAlgorithmGroupList();
				var instanceList = new List<IXidMLGroup>();
				foreach (IFtiComponent component in list)
				{
					instanceList.Add(component as IXidMLGroup);
				}
				return instanceList.AsReadOnly();
			}
		}

		public IDocumentation Documentation
		{
			// A new wrapper on each access, or null when the root has no Documentation child.
			get { return GetDocumentation(); }
		}

		public IEventManager GetEventManager()
		{ return mEventManager; }
		#endregion

		#region Public Methods

		public bool IsMainXidMLFile()
		{
			// True exactly when no parent file has been stored.
			return mParentXidMLFile == null;
		}

		public IDocumentation AddDocumentation()
		{
			// When documentation already exists, it is returned as is and nothing new is created.
			IDocumentation xidmlDoc = GetDocumentation();
			if (xidmlDoc == null)
			{
				// The factory comes from a manager for the file's current Version attribute, not
				// from the manager made at construction.
				var builder = new XidMLInterfaceManager(Version);
				xidmlDoc = builder.ComponentBuilder.DocumentationFactory.Create();
				// Housekeeping comes first so the new documentation already carries the update
				// delegate and parent file when it is inserted.
				DoDocumentationHousekeeping(xidmlDoc);
				AddDocumentation(xidmlDoc);
				(xidmlDoc as XidMLObject)?.StoreParentComponent(this);
			}
			return xidmlDoc;
		}

		protected void AddDocumentation(IDocumentation documentation)
		{
			if (documentation is null)
				throw new ArgumentNullException("");

			// Replaces an existing Documentation element or, when there is none, inserts it as the
			// first child of the root.
			IXidMLNode r = RootXidMLNode;
			IXidMLNode d = documentation.GetRootXidMLNode();
			var existingDocumentation = r.SelectSingleNode("./Documentation");
			if (existingDocumentation != null)
			{
                existingDocumentation.ReplaceSelf(d);
            }
            else
            {
                // Prepending keeps Documentation ahead of any component sets already under the
                // root.
                r.PrependChild(d);
            }
		}

		protected IDocumentation GetDocumentation()
		{
			IXidMLNode r = RootXidMLNode;
			// Only a direct Documentation child of the root is found.
			IXidMLNode n = r.SelectSingleNode("./Documentation");
			if (n != null)
			{
				// Each call makes a new wrapper and records this file as its parent component.
				IDocumentation doc = new XidMLDocumentation(n);
				(doc as XidMLObject)?.StoreParentComponent(this);
				return doc;
			}
			return null;
		}

		public void StoreParentXidMLFile(IXidMLFile parentXidMLFile)
		{
			// Passing null makes this file report itself as a main file again.
			mParentXidMLFile = parentXidMLFile;
		}

		public void RemoveAuxiliaryFile(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");

			// Dictionary.Remove on a missing key returns false and does not throw, so removing an
			// unknown name is a no-op for the dictionary.
			mAuxiliaryFiles.Remove(fileName);
			// With no prefix, the first AuxiliaryFile element whose text equals the name is
			// deleted, whether or not it carries an Index.
			RemoveAuxialiaryFileFromXML(fileName);
		}

		public void AddAuxiliaryFile(string fileURL, IXidMLFile xmlFile)
		{
			if (string.IsNullOrEmpty(fileURL))
				throw new ArgumentNullException("fileURL");

			if (xmlFile is null)
				throw new ArgumentNullException("xmlFile");

			// Check if file is already referenced
			if (IsAuxiliaryFileReferenced(fileURL))
				throw new AuxiliaryFileAlreadyReferencedException(string.Format(CultureInfo.InstalledUICulture, fileURL));

			if (!mAuxiliaryFiles.ContainsKey(fileURL))
			{
				// The dictionary and XML are changed only after the name check passes, so a
				// rejected file leaves no trace.
				if (!ContainsClashingComponentNames(fileURL, xmlFile, null))
				{
					mAuxiliaryFiles.Add(fileURL, xmlFile);
					AddAuxialiryFileToXML(fileURL);
				}
				else
				{
					throw new DuplicateComponentNameException(string.Format(CultureInfo.InstalledUICulture, "The file '{0}' contains one or more duplicate component names", fileURL));
				}
			}
			else
			{
				throw new AuxiliaryFileAlreadyReferencedException(string.Format(CultureInfo.InstalledUICulture, fileURL));
			}
		}

		public void AddAuxiliaryFile(string fileURL, IXidMLFile xmlFile, OnDuplicateComponentNamesInAuxiliaryFileEvent handler)
		{
			// Only null is rejected here, so an empty URL passes the check, unlike in the overload
			// without a handler.
			if (fileURL is null)
				throw new ArgumentNullException("fileURL");

			if (xmlFile is null)
				throw new ArgumentNullException("xmlFile");

			// Check if file is already referenced
			if (IsAuxiliaryFileReferenced(fileURL))
				throw new AuxiliaryFileAlreadyReferencedException(string.Format(CultureInfo.InstalledUICulture, fileURL));

			if (!mAuxiliaryFiles.ContainsKey(fileURL))
			{
				// The handler receives the list of clashing names before the exception below is
				// thrown.
				if (!ContainsClashingComponentNames(fileURL, xmlFile, handler))
				{
					mAuxiliaryFiles.Add(fileURL, xmlFile);
					AddAuxialiryFileToXML(fileURL);
				}
				else
				{
					throw new DuplicateComponentNameException(string.Format(CultureInfo.InvariantCulture, "A duplicate component name was encounterd in file '{0}'", fileURL));
				}
			}
			else
			{
				throw new AuxiliaryFileAlreadyReferencedException(string.Format(CultureInfo.InstalledUICulture, fileURL));
			}
		}

		public void AddAuxiliaryFile(string fileURL)
		{
			// The file must exist on disk before it is read.
			var fi = new FileInfo(fileURL);
			if (!fi.Exists)
			{
				throw new FileNotFoundException(string.Format(CultureInfo.InvariantCulture, "The file '{0}' cannot be found", fileURL));
			}

			// The file is always read as version 3.0.0, whatever the version of this file.
			var fr = new XidMLFileReader(SupportedXidMLVersions.V3_0_0);
			IXidMLFile parentXidMLFile = fr.ReadFile(fileURL);
			// The parent is stored before the add, so it is already set on the loaded file even if
			// the add then throws.
			parentXidMLFile.StoreParentXidMLFile(this);
			AddAuxiliaryFile(fileURL, parentXidMLFile, null);
		}

		public void AddAuxiliaryFile(string fileURL, OnDuplicateComponentNamesInAuxiliaryFileEvent handler)
		{
			var fi = new FileInfo(fileURL);
			if (!fi.Exists)
			{
				throw new FileNotFoundException(string.Format(CultureInfo.InvariantCulture, "The file '{0}' cannot be found", fileURL));
			}

			var fr = new XidMLFileReader(SupportedXidMLVersions.V3_0_0);
			IXidMLFile parentXidMLFile = fr.ReadFile(fileURL);
			parentXidMLFile.StoreParentXidMLFile(this);
			AddAuxiliaryFile(fileURL, parentXidMLFile, handler);
		}

		/// <summary>
		/// Looks only at this file's own entries, with the key exactly as stored; a file added with
		/// a prefix is found here only by its "prefix:URL" key.
		/// </summary>
		public void GetAuxiliaryFile(string fileURL, ref IXidMLFile auxiliaryFile)
		{
			if (fileURL is null)
				throw new ArgumentNullException("fileURL");

			if (fileURL.Length == 0)
				throw new InvalidFileNameException(string.Format(CultureInfo.InstalledUICulture, "No -zero-length strings"));

			// A missing key throws AuxiliaryFileNotLoadedException rather than returning null.
			if (!mAuxiliaryFiles.TryGetValue(fileURL, out auxiliaryFile))
			{
				throw new AuxiliaryFileNotLoadedException(string.Format(CultureInfo.InstalledUICulture, fileURL));
			}
		}

		/// <summary>
		/// A file added with a prefix is held once per prefix; its AuxiliaryFile element carries
		/// the prefix as its Index.
		/// </summary>
		public void RemoveAuxiliaryFile(string fileName, string prefix)
		{
			if (string.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");
			if (string.IsNullOrEmpty(prefix))
				throw new ArgumentNullException("prefix");

			// The key is built the same way as when the file was added.
			mAuxiliaryFiles.Remove(GetAuxiliaryFileKey(fileName, prefix));
			// The XML removal matches both the element text and its Index attribute.
			RemoveAuxialiaryFileFromXML(fileName, prefix);
		}

		public void AddAuxiliaryFile(string fileURL, string prefix)
		{
			// The cast picks the overload whose third parameter is the handler; a bare null would
			// also fit the overload that takes an IXidMLFile.
			AddAuxiliaryFile(fileURL, prefix, (OnDuplicateComponentNamesInAuxiliaryFileEvent)null);
		}

		/// <summary>
		/// Reads the file from disk as version 3.0.0, as AddAuxiliaryFile(string) does.
		/// </summary>
		public void AddAuxiliaryFile(string fileURL, string prefix, OnDuplicateComponentNamesInAuxiliaryFileEvent handler)
		{
			var fi = new FileInfo(fileURL);
			if (!fi.Exists)
			{
				throw new FileNotFoundException(string.Format(CultureInfo.InvariantCulture, "The file '{0}' cannot be found", fileURL));
			}

			var fr = new XidMLFileReader(SupportedXidMLVersions.V3_0_0);
			// The file is read from disk as version 3.0.0, as the other path-only overloads do.
			IXidMLFile auxiliaryFile = fr.ReadFile(fileURL);
			auxiliaryFile.StoreParentXidMLFile(this);
			AddAuxiliaryFile(fileURL, prefix, auxiliaryFile, handler);
		}

		public void AddAuxiliaryFile(string fileURL, string prefix, IXidMLFile xmlFile)
		{
			AddAuxiliaryFile(fileURL, prefix, xmlFile, null);
		}

		/// <summary>
		/// Rejects the file when it is already referenced under this prefix anywhere in the tree,
		/// or when any component name clashes, as the overloads without a prefix do.
		/// </summary>
		public void AddAuxiliaryFile(string fileURL, string prefix, IXidMLFile xmlFile, OnDuplicateComponentNamesInAuxiliaryFileEvent handler)
		{
			if (string.IsNullOrEmpty(fileURL))
				throw new ArgumentNullException("fileURL");
			if (string.IsNullOrEmpty(prefix))
				throw new ArgumentNullException("prefix");
			if (xmlFile is null)
				throw new ArgumentNullException("xmlFile");

			// Only prefixed keys are checked, so the same URL already added without a prefix does
			// not count as referenced.
			if (IsAuxiliaryFileReferenced(fileURL, prefix))
				throw new AuxiliaryFileAlreadyReferencedException(string.Format(CultureInfo.InstalledUICulture, fileURL));

			if (ContainsClashingComponentNames(fileURL, xmlFile, handler))
				throw new DuplicateComponentNameException(string.Format(CultureInfo.InvariantCulture, "A duplicate component name was encounterd in file '{0}'", fileURL));

			// For prefix "A" and URL "x.xidml", the file is stored under "A:x.xidml" and its
			// AuxiliaryFile element gets Index="A".
			mAuxiliaryFiles.Add(GetAuxiliaryFileKey(fileURL, prefix), xmlFile);
			AddAuxialiryFileToXML(fileURL, prefix);
		}

		public IAuxiliaryFile GetAuxiliaryFile(string fileURL, string prefix, ref IXidMLFile auxiliaryFile)
		{
			if (fileURL is null)
				throw new ArgumentNullException("fileURL");
			if (string.IsNullOrEmpty(prefix))
				throw new ArgumentNullException("prefix");

			if (!mAuxiliaryFiles.TryGetValue(GetAuxiliaryFileKey(fileURL, prefix), out auxiliaryFile))
			{
				throw new AuxiliaryFileNotLoadedException(string.Format(CultureInfo.InstalledUICulture, fileURL));
			}
			// RelativeOrAbsolute lets a relative path such as "aux/x.xidml" become a Uri without
			// throwing.
			return new AuxiliaryFile(auxiliaryFile, new Uri(fileURL, UriKind.RelativeOrAbsolute), prefix);
		}

		/// <summary>
		/// Searches this file and, recursively, every auxiliary file below it.
		/// </summary>
		public bool IsAuxiliaryFileReferenced(string fileURL, string prefix)
		{
			// Checks this file first, then asks each auxiliary file through its interface, so the
			// search goes down the whole tree.
			if (mAuxiliaryFiles.ContainsKey(GetAuxiliaryFileKey(fileURL, prefix)))
				return true;

			foreach (IXidMLFile auxFile in mAuxiliaryFiles.Values)
			{
				if (auxFile.IsAuxiliaryFileReferenced(fileURL, prefix))
					return true;
			}
			return false;
		}

		/// <summary>
		/// The key a file added with a prefix is held under.
		/// </summary>
		private static string GetAuxiliaryFileKey(string fileURL, string prefix)
		{
			// For example, "A" and "x.xidml" give "A:x.xidml".
			return prefix + ":" + fileURL;
		}

		public bool IsAuxiliaryFileReferenced(string fileURL)
		{
			bool contains = false;

			// Has the file already been found in the current files aux files list?
			if (mAuxiliaryFiles.ContainsKey(fileURL))
				return true;

			// Checked that the list is not a member of aux files
			var auxKeys = mAuxiliaryFiles.Keys;
			foreach (string lKey in auxKeys)
			{
				IXidMLFile auxFile = mAuxiliaryFiles[lKey];
				// A depth-first search that stops at the first auxiliary file reporting the URL.
				if (auxFile.IsAuxiliaryFileReferenced(fileURL))
				{
					contains = true;
					break;
				}
			}

			return contains;
		}

		public bool ComponentExists(string componentName, IFtiComponent component)
		{
			// The type comes from the component's runtime type, so groups throw
			// InvalidComponentTypeException here.
			string type = ConvertXidMLComponentTypeToPredefinedStringConstant(component);
			return ComponentExists(componentName, type);
		}

		public bool ComponentExists(string componentName, string componentType)
		{
			bool componentFound = false;
			// An unknown type throws before any search is made.
			if (!mComponentTypes.TryGetValue(componentType, out Dictionary<string, IFtiComponent> list))
			{
				var ex = new NonExistingXidMLTypeException(string.Format(CultureInfo.InstalledUICulture, "{0}", componentType));
                throw ex;
			}

			// Dictionary.ContainsKey throws ArgumentNullException for a null name.
			if (list.ContainsKey(componentName)) return true;

			// Need to search in aux files as well
			if (mAuxiliaryFiles.Count > 0)
			{
				var auxKeys = mAuxiliaryFiles.Keys;
				foreach (string lKey in auxKeys)
				{
					IXidMLFile file = mAuxiliaryFiles[lKey];
					// Each auxiliary file runs this same method, so nested auxiliary files are
					// searched too.
					componentFound = file.ComponentExists(componentName, componentType);
					if (componentFound)
						break;
				}
			}
			return componentFound;
		}

		public bool TryGetSubGroupFromPath(string xPath, ref ISubGroup subGroup)
		{
			bool found = true;
			subGroup = null;

			// Every failure inside GetSubGroupFromPath becomes false, with subGroup left null.
			try
			{
				ISubGroup sgroup = null;
				GetSubGroupFromPath(xPath, ref sgroup);
				subGroup = sgroup;
			}
			catch (Exception)
			{
				found = false;
			}
			return found;
		}

		public void GetSubGroupFromPath(string xPath, ref ISubGroup subGroup)
		{
			try
			{
				// The path is split on '/': the first segment is a type string, the second names a
				// group of that type, and each later segment names a subgroup one level deeper.
				string[] words = xPath.Split('/');
				// At least a type, a group and one subgroup are needed.
				if (words.Length < 3)
				{
					throw new InvalidSubGroupPathException(string.Format(CultureInfo.InstalledUICulture, xPath));
				}

				string type = words[0];
				// For "ParameterGroupSet/@pg/@a/@b", the group "pg" is looked up, then its
				// subgroup "a", then "b" inside "a".
				string pName = GetNameFromXPathElement(words[1]);
				var comp = GetNamedComponent(pName, type);
				// The found component must be an XidMLGroup; a failed cast, like a missing name,
				// ends up as InvalidSubGroupPathException.
				var group = (XidMLGroup)comp;
				string name = GetNameFromXPathElement(words[2]);
				ISubGroup sgroup = group.Groups[name];

				// If we find more xpaths then we need to get a subgroup     /Paramset/@p1/Group/@g1/subgroup/@g2
				for (int i = 3; i <= words.Length - 1; i++)
				{
					name = GetNameFromXPathElement(words[i]);
					sgroup = sgroup.Groups[name];
				}

				subGroup = sgroup;
			}
			catch (Exception)
			{
				// Any exception above, including a missing key or a segment with no '@', is
				// rethrown as InvalidSubGroupPathException.
				throw new InvalidSubGroupPathException(string.Format(CultureInfo.InstalledUICulture, xPath));
			}
		}

		public IFtiComponent GetNamedComponent_OLD(string componentName, string componentType)
		{
			if (string.IsNullOrEmpty(componentName))
				throw new ArgumentNullException("componentName");

			IFtiComponent component = null;

			// First check the list, standard case
			IFtiComponentList list = GetComponentList(componentType);
			// GetComponentList already includes auxiliary file components, so a match from an
			// auxiliary file is also returned here.
			if (list != null && list.Count > 0 && list.TryGetComponent(componentName, out component))
			{
				return component;
			}

			// Not in the list so check aux files
			if (list.Count == 0 && mAuxiliaryFiles.Count > 0)
			{
				var auxKeys = mAuxiliaryFiles.Keys;
				foreach (string key in auxKeys)
				{
					var file = mAuxiliaryFiles[key] as XidMLFile;
					component = file.GetNamedComponent(componentName, componentType);
					if (component != null)
					{
						break;
					}
				}
			}
			else
			{
				throw new NonExistingComponentException(string.Format(CultureInfo.InvariantCulture, componentName));
			}
			return component;
		}

		public void AddComponent(IFtiComponent component)
		{
			if (component is null)
				throw new ArgumentNullException("component");

			// The type string is worked out from the component in the three-argument overload.
			AddComponent(component, false, null);
		}

		public void AddComponent(IFtiComponent component, bool generateUniqueNames)
		{
			if (component is null)
				throw new ArgumentNullException("component");

			AddComponent(component, generateUniqueNames, null);
		}

		public void AddComponent(IFtiComponent component, bool generateUniqueNames, OnRenamedComponentsEvent handler)
		{
			// Groups are recognised only by their concrete classes; an unrecognised component
			// gives a null type string.
			string componentType = GetComponentTypeString(component);
			AddComponent(componentType, component, generateUniqueNames, handler);
		}

		public IFtiComponentList GetComponentList(string componentType)
		{
			if (string.IsNullOrEmpty(componentType))
				throw new ArgumentNullException("componentType");

			// The type must be registered, or NonExistingXidMLTypeException is thrown.
			if (!mComponentTypes.TryGetValue(componentType, out Dictionary<string, IFtiComponent> list) || list is null)
				throw new NonExistingXidMLTypeException(string.Format(CultureInfo.InvariantCulture, "Uknown component type'{0}'", componentType));

			// A new list, so callers can change it without touching the file's dictionaries.
			IFtiComponentList components = new FtiComponentList(list.Count);
			foreach (string key in list.Keys)
			{
				components.AddComponent(key, list[key]);
			}

			// Check aux files as well
			if (mAuxiliaryFiles.Count > 0)
			{
				var auxiliaryFileKeys = mAuxiliaryFiles.Keys;
				foreach (string key in auxiliaryFileKeys)
				{
					IXidMLFile mFile = mAuxiliaryFiles[key];
					// Each auxiliary file returns its own combined list, so nested auxiliary files
					// are included too.
					foreach (IFtiComponent comp in mFile.GetComponentList(componentType))
					{
						components.AddComponent(comp);
					}
				}
			}

			return components;
		}

		public IFtiComponentList GetComponentList_NEW(string componentType)
		{
			// Builds its list from the merged dictionary instead of walking auxiliary lists.
			var componentList = GetComponentDictionary(componentType);

			IFtiComponentList components = new FtiComponentList(componentList.Count);
			foreach (var component in componentList.Values)
			{
				components.AddComponent(component);
			}

			return components;
		}

		internal IDictionary<string, IFtiComponent> GetComponentDictionary(string componentType)
		{
			if (string.IsNullOrEmpty(componentType))
				throw new ArgumentNullException("componentType");

			if (!mComponentTypes.TryGetValue(componentType, out Dictionary<string, IFtiComponent> list) || list is null)
				throw new NonExistingXidMLTypeException(string.Format(CultureInfo.InvariantCulture, "Uknown component type'{0}'", componentType));

			// Build up a list of things in this file, since I will be altering the data
			IDictionary<string, IFtiComponent> allComponents = new Dictionary<string, IFtiComponent>(list);

			// Check aux files as well
			if (mAuxiliaryFiles.Count > 0)
			{
				var auxiliaryFileKeys = mAuxiliaryFiles.Keys;
				foreach (var key in auxiliaryFileKeys)
				{
					var file = mAuxiliaryFiles[key] as XidMLFile;
					IDictionary<string, IFtiComponent> components = file?.GetComponentDictionary(componentType);

					foreach (var comp in components.Values)
					{
						// Dictionary.Add throws ArgumentException when the same name comes from
						// two files or appears both locally and in an auxiliary file.
						allComponents.Add(comp.Name, comp);
					}
				}
			}

			return allComponents;
		}

		public IFtiComponent GetNamedComponent(string componentName, string componentType)
		{
			if (string.IsNullOrEmpty(componentType))
				throw new ArgumentNullException("componentType");

			if (!mComponentTypes.TryGetValue(componentType, out Dictionary<string, IFtiComponent> list) || list is null)
				throw new NonExistingXidMLTypeException(string.Format(CultureInfo.InvariantCulture, "Uknown component type'{0}'", componentType));

			// A local match wins. TryGetValue throws ArgumentNullException for a null name.
			if (!list.TryGetValue(componentName, out IFtiComponent component))
			{
				// Need to check aux files as well
				if (mAuxiliaryFiles.Count > 0)
				{
					var auxKeys = mAuxiliaryFiles.Keys;
					foreach (string key in auxKeys)
					{
						var file = mAuxiliaryFiles[key] as XidMLFile;
						// The first auxiliary file that reports the name is asked for it, and that
						// file searches its own auxiliary files in turn.
						if (file?.ComponentExists(componentName, componentType) ?? false)
						{
							component = mAuxiliaryFiles[key].GetNamedComponent(componentName, componentType);
							break;
						}
					}
				}
			}
			// Null when no file in the tree has the name; no exception is thrown.
			return component;
		}

		public IParameterUnit CreateAndAddParameterUnit(string parameterUnitName)
		{
			if (string.IsNullOrEmpty(parameterUnitName))
				throw new ArgumentNullException("parameterUnitName");

			// The factory comes from the manager built for the version chosen at construction.
			IParameterUnit instance = mInterfaceManager.ComponentBuilder.ParameterUnitFactory.Create();
			instance.Name = parameterUnitName;
			// Housekeeping runs before the add, so the new unit already points to this file when
			// AddComponent runs.
			DoParameterUnitHousekeeping(instance);
			AddComponent(instance, false, null);
			return instance;
		}

		public IParameterUnit CreateAndAddParameterUnit(string parameterUnitName, bool generateUniqueNames)
		{
			// No name check here; an empty name is rejected later by AddComponent with
			// InvalidComponentNameException.
			IParameterUnit instance = mInterfaceManager.ComponentBuilder.ParameterUnitFactory.Create();
			instance.Name = parameterUnitName;
			DoParameterUnitHousekeeping(instance);
			AddComponent(instance, generateUniqueNames, null);
			return instance;
		}

		public IParameterUnit CreateAndAddParameterUnit(string parameterUnitName, bool generateUniqueNames, OnRenamedComponentsEvent handler)
		{
			IParameterUnit instance = mInterfaceManager.ComponentBuilder.ParameterUnitFactory.Create();
			instance.Name = parameterUnitName;
			DoParameterUnitHousekeeping(instance);
			AddComponent(instance, generateUniqueNames, handler);
			return instance;
		}

		public void AddParameterUnit(IParameterUnit parameterUnit)
		{
			if (parameterUnit is null)
				throw new ArgumentNullException("parameterUnit");

			AddComponent(parameterUnit, false, null);
		}

		public void AddParameterUnit(IParameterUnit parameterUnit, bool generateUniqueNames)
		{
			if (parameterUnit is null)
				throw new ArgumentNullException("parameterUnit");

			AddComponent(parameterUnit, generateUniqueNames, null);
		}

		public void AddParameterUnit(IParameterUnit parameterUnit, bool generateUniqueNames, OnRenamedComponentsEvent handler)
		{
			if (parameterUnit is null)
				throw new ArgumentNullException("parameterUnit");

			AddComponent(parameterUnit, generateUniqueNames, handler);
		}

		public IParameterUnit GetFirsMatchingParameterUnit(IFilter filter)
		{
			// Returns the first local unit that satisfies the filter, else the first one found in
			// an auxiliary file, else null.
			return GetSingleComponent("ParameterUnitSet", filter) as IParameterUnit;
		}

		public IParameterUnit GetNamedParameterUnit(string parameterUnitName)
		{
			return GetNamedComponent(parameterUnitName, "ParameterUnitSet") as IParameterUnit;
		}

		public bool ParameterUnitExists(string componentName)
		{
			bool componentFound = false;
			// Gives the same result as ComponentExists with the type "ParameterUnitSet".
			if (!mComponentTypes.TryGetValue("ParameterUnitSet", out Dictionary<string, IFtiComponent> list))
			{
				var ex = new NonExistingXidMLTypeException(string.Format(CultureInfo.InstalledUICulture, "ParameterUnitSet"));
                throw ex;
			}
			if (list.ContainsKey(componentName)) return true;

			// Need to search in aux files as well
			if (mAuxiliaryFiles.Count > 0)
			{
				System.Collections.Generic.ICollection<string> auxKeys = mAuxiliaryFiles.Keys;
				foreach (string lKey in auxKeys)
				{
					IXidMLFile file = mAuxiliaryFiles[lKey];
					componentFound = file.ComponentExists(componentName, "ParameterUnitSet");
					if (componentFound)
						break;
				}
			}
			return componentFound;
		}

		public IFtiComponentList GetFilteredParameterUnitList(IFilter filter)
		{
			// A null filter returns the whole unit list.
			return GetComponentList("ParameterUnitSet", filter);
		}

		public void RemoveParameterUnit(string parameterUnitName)
		{
			// Removes the unit from whichever file in the tree holds it.
			RemoveComponent(parameterUnitName, "ParameterUnitSet");
		}

		public IXVIVEL.XidML.IParameter CreateAndAddParameter(string parameterName)
		{
			if (string.IsNullOrEmpty(parameterName))
				throw new ArgumentNullException("parameterName");

			// Created through the same factory manager as the other components.
			IXVIVEL.XidML.IParameter param = mInterfaceManager.ComponentBuilder.ParameterFactory.Create();
			param.Name = parameterName;
			DoParameterHousekeeping(param);
			AddComponent(param, false, null);
			return param;
		}

		public IXVIVEL.XidML.IParameter CreateAndAddParameter(string parameterName, bool generateUniqueNames)
		{
			// Without a name check, an empty name surfaces as InvalidComponentNameException from
			// AddComponent.
			IXVIVEL.XidML.IParameter param = mInterfaceManager.ComponentBuilder.ParameterFactory.Create();
			param.Name = parameterName;
			DoParameterHousekeeping(param);
			AddComponent(param, generateUniqueNames, null);
			return param;
		}

		public IXVIVEL.XidML.IParameter CreateAndAddParameter(string parameterName, bool generateUniqueNames, OnRenamedComponentsEvent handler)
		{
			IXVIVEL.XidML.IParameter param = mInterfaceManager.ComponentBuilder.ParameterFactory.Create();
			param.Name = parameterName;
			DoParameterHousekeeping(param);
			AddComponent(param, generateUniqueNames, handler);
			return param;
		}

		public void AddParameter(IXVIVEL.XidML.IParameter parameter)
		{
			if (parameter is null)
				throw new ArgumentNullException("parameter");

			AddComponent(parameter, false, null);
		}

		public void AddParameter(IXVIVEL.XidML.IParameter parameter, bool generateUniqueNames)
		{
			if (parameter is null)
				throw new ArgumentNullException("parameter");

			AddComponent(parameter, generateUniqueNames, null);
		}

		public void AddParameter(IXVIVEL.XidML.IParameter parameter, bool generateUniqueNames, OnRenamedComponentsEvent handler)
		{
			if (parameter is null)
				throw new ArgumentNullException("parameter");

			AddComponent(parameter, generateUniqueNames, handler);
		}

		public IXVIVEL.XidML.IParameter GetFirsMatchingParameter(IFilter filter)
		{
			// Returns the first matching parameter, searching this file before its auxiliary
			// files.
			return GetSingleComponent("ParameterSet", filter) as IXVIVEL.XidML.IParameter;
		}

		public IXVIVEL.XidML.IParameter GetNamedParameter(string parameterName)
		{
			return GetNamedComponent(parameterName, "ParameterSet") as IXVIVEL.XidML.IParameter;
		}

		public bool ParameterExists(string componentName)
		{
			bool componentFound = false;
			// Gives the same result as ComponentExists with the type "ParameterSet".
			if (!mComponentTypes.TryGetValue("ParameterSet", out Dictionary<string, IFtiComponent> list))
			{
                var ex = new NonExistingXidMLTypeException(string.Format(CultureInfo.InstalledUICulture, "ParameterSet"));
                throw ex;
			}

			if (list.ContainsKey(componentName)) return true;

			// Need to search in aux files as well
			if (mAuxiliaryFiles.Count > 0)
			{
				ICollection<string> auxKeys = mAuxiliaryFiles.Keys;
				foreach (string lKey in auxKeys)
				{
					IXidMLFile file = mAuxiliaryFiles[lKey];
					componentFound = file.ComponentExists(componentName, "ParameterSet");
					if (componentFound)
						break;
				}
			}
			return componentFound;
		}

		public IFtiComponentList GetFilteredParameterList(IFilter filter)
		{
			return GetComponentList("ParameterSet", filter);
		}

		public void RemoveParameter(string parameterName)
		{
			RemoveComponent(parameterName, "ParameterSet");
		}

		public bool InstrumentExists(string instrumentName)
		{
			bool componentFound = false;
			// Gives the same result as ComponentExists with the type "InstrumentSet".
			if (!mComponentTypes.TryGetValue("InstrumentSet", out Dictionary<string, IFtiComponent> list))
			{
				throw new NonExistingXidMLTypeException(string.Format(CultureInfo.InstalledUICulture, "InstrumentSet"));
			}
			if (list.ContainsKey(instrumentName)) return true;

			// Need to search in aux files as well
			if (mAuxiliaryFiles.Count > 0)
			{
				ICollection<string> auxKeys = mAuxiliaryFiles.Keys;
				foreach (string lKey in auxKeys)
				{
					IXidMLFile file = mAuxiliaryFiles[lKey];
					componentFound = file.ComponentExists(instrumentName, "InstrumentSet");
					if (componentFound)
						break;
				}
			}
			return componentFound;
		}

		public IXVIVEL.XidML.Instrumentation.IInstrument CreateAndAddInstrument(string instrumentName)
		{
			if (string.IsNullOrEmpty(instrumentName))
				throw new ArgumentNullException("instrumentName");

			// Built through the factory manager for the version chosen at construction.
			IXVIVEL.XidML.Instrumentation.IInstrument instrument = mInterfaceManager.ComponentBuilder.InstrumentFactory.Create();
			instrument.Name = instrumentName;
			DoInstrumentHousekeeping(instrument);
			AddComponent(instrument, false, null);
			return instrument;
		}

		public IXVIVEL.XidML.Instrumentation.IInstrument CreateAndAddInstrument(string instrumentName, bool generateUniqueNames)
		{
			if (string.IsNullOrEmpty(instrumentName))
				throw new ArgumentNullException("instrumentName");

			IXVIVEL.XidML.Instrumentation.IInstrument instrument = mInterfaceManager.ComponentBuilder.InstrumentFactory.Create();
			instrument.Name = instrumentName;
			DoInstrumentHousekeeping(instrument);
			AddComponent(instrument, generateUniqueNames, null);
			return instrument;
		}

		public IXVIVEL.XidML.Instrumentation.IInstrument CreateAndAddInstrument(string instrumentName, bool generateUniqueNames, OnRenamedComponentsEvent handler)
		{
			if (string.IsNullOrEmpty(instrumentName))
				throw new ArgumentNullException("instrumentName");

			IXVIVEL.XidML.Instrumentation.IInstrument instrument = mInterfaceManager.ComponentBuilder.InstrumentFactory.Create();
			instrument.Name = instrumentName;
			DoInstrumentHousekeeping(instrument);
			AddComponent(instrument, generateUniqueNames, handler);
			return instrument;
		}

		public void AddInstrument(IXVIVEL.XidML.Instrumentation.IInstrument instrument)
		{
			if (instrument is null)
				throw new ArgumentNullException("instrument");

			AddComponent(instrument, false, null);
		}

		public void AddInstrument(IXVIVEL.XidML.Instrumentation.IInstrument instrument, bool generateUniqueNames)
		{
			if (instrument is null)
				throw new ArgumentNullException("instrument");

			AddComponent(instrument, generateUniqueNames, null);
		}

		public void AddInstrument(IXVIVEL.XidML.Instrumentation.IInstrument instrument, bool generateUniqueNames, OnRenamedComponentsEvent handler)
		{
			if (instrument is null)
				throw new ArgumentNullException("instrument");

			AddComponent(instrument, generateUniqueNames, handler);
		}

		public IXVIVEL.XidML.Instrumentation.IInstrument GetNamedInstrument(string instrumentName)
		{
			// The result is cast to the concrete Instrument class, so another IInstrument
			// implementation comes back as null.
			return GetNamedComponent(instrumentName, "InstrumentSet") as IXVIVEL.XidML.Instrumentation.Instrument;
		}

		public IXVIVEL.XidML.Instrumentation.IInstrument GetFirsMatchingInstrument(IFilter filter)
		{
			return GetSingleComponent("InstrumentSet", filter) as IXVIVEL.XidML.Instrumentation.IInstrument;
		}

		public IFtiComponentList GetFilteredInstrumentList(IFilter filter)
		{
			return GetComponentList("InstrumentSet", filter);
		}

		public void RemoveInstrument(string instrumentName)
		{
			RemoveComponent(instrumentName, "InstrumentSet");
		}

		public IXidMLFile CreateXidMLFileForInstrument(string instrumentName)
		{
			if (string.IsNullOrEmpty(instrumentName))
				throw new ArgumentNullException("instrument");

			// Existence is checked across the auxiliary files as well, before extraction starts.
			if (InstrumentExists(instrumentName) == false)
                throw new NonExistingComponentException($"Instrument '{instrumentName}' does not exist in file");

            // The extraction works from this file and the named instrument.
            return ModuleXidMLExtractor.GetModuleXML(this, instrumentName);
        }

		public IXidMLFile CreateXidMLFileForClonedInstrument(string instrumentName, IEnumerable<IChannel> xidmlInsts)
		{
			if (string.IsNullOrEmpty(instrumentName))
				throw new ArgumentNullException("instrument");

			if (InstrumentExists(instrumentName) == false)
                throw new NonExistingComponentException($"Instrument '{instrumentName}' does not exist in file");

            return ModuleXidMLExtractor.GetClonedModuleXML(this, xidmlInsts, instrumentName);
        }

		public IXidMLFile CreateXidMLFileForInstruments(IEnumerable<string> instrumentNames)
		{
			// Enumerable.Any throws ArgumentNullException for a null sequence; an empty sequence
			// is also rejected.
			if (instrumentNames.Any() == false)
				throw new ArgumentNullException("instrument");

			// The check passes when at least one name exists, and every name is then handed on.
			if (instrumentNames.Any(i => InstrumentExists(i)) == false)
				throw new NonExistingComponentException($"Instrument does not exist in file");

			return ModuleXidMLExtractor.GetModuleXML(this, instrumentNames.ToList());
		}

		public bool PackageExists(string componentName)
		{
			return ComponentExists(componentName, "PackageSet");
		}

		public IPackage CreateAndAddPackage(string packageName, PackageTypes packageType)
		{
			if (string.IsNullOrEmpty(packageName))
				throw new ArgumentNullException("packageName");

			// The factory chooses the package class from packageType.
			IPackage package = mInterfaceManager.ComponentBuilder.PackageFactory.CreatePackage(packageType);
			package.Name = packageName;
			DoPackageHousekeeping(package);
			AddComponent(package, false, null);
			return package;
		}

		public IPackage CreateAndAddPackage(string packageName, PackageTypes packageType, bool generateUniqueNames)
		{
			if (string.IsNullOrEmpty(packageName))
				throw new ArgumentNullException("packageName");

			IPackage package = mInterfaceManager.ComponentBuilder.PackageFactory.CreatePackage(packageType);
			package.Name = packageName;
			DoPackageHousekeeping(package);
			AddComponent(package, generateUniqueNames, null);
			return package;
		}

		public IPackage CreateAndAddPackage(string packageName, PackageTypes packageType, bool generateUniqueNames, OnRenamedComponentsEvent handler)
		{
			if (string.IsNullOrEmpty(packageName))
				throw new ArgumentNullException("packageName");

			IPackage package = mInterfaceManager.ComponentBuilder.PackageFactory.CreatePackage(packageType);
			package.Name = packageName;
			DoPackageHousekeeping(package);
			AddComponent(package, generateUniqueNames, handler);
			return package;
		}

		public void AddPackage(IPackage package)
		{
			if (package is null)
				throw new ArgumentNullException("package");

			AddComponent(package, false, null);
		}

		public void AddManyPackages(IList<IFtiComponent> packageList)
		{
			if (packageList is null)
				throw new ArgumentNullException("packageList");

			// No renaming is done here, so a duplicate name throws partway through, and packages
			// earlier in the list stay added.
			AddManyComponent("PackageSet", packageList);
		}

		public void AddPackage(IPackage package, bool generateUniqueNames)
		{
			if (package is null)
				throw new ArgumentNullException("package");

			AddComponent(package, generateUniqueNames, null);
		}

		public void AddPackage(IPackage package, bool generateUniqueNames, OnRenamedComponentsEvent handler)
		{
			if (package is null)
				throw new ArgumentNullException("package");

			AddComponent(package, generateUniqueNames, handler);
		}

		public IPackage GetFirsMatchingPackage(IFilter filter)
		{
			return GetSingleComponent("PackageSet", filter) as IPackage;
		}

		public IPackage GetNamedPackage(string packageName)
		{
			return GetNamedComponent(packageName, "PackageSet") as IPackage;
		}

		public IFtiComponentList GetFilteredPackageList(IFilter filter)
		{
			return GetComponentList("PackageSet", filter);
		}

		public void RemovePackage(string packageName)
		{
			RemoveComponent(packageName, "PackageSet");
		}


		public ILink CreateAndAddLink(string linkName)
		{
			if (string.IsNullOrEmpty(linkName))
				throw new ArgumentNullException("linkName");

			ILink link = mInterfaceManager.ComponentBuilder.LinkFactory.Create();
			link.Name = linkName;
			DoLinkHousekeeping(link);
			AddComponent(link, false, null);
			return link;
		}

		public ILink CreateAndAddLink(string linkName, bool generateUniqueNames)
		{
			if (string.IsNullOrEmpty(linkName))
				throw new ArgumentNullException("linkName");

			ILink link = mInterfaceManager.ComponentBuilder.LinkFactory.Create();
			link.Name = linkName;
			DoLinkHousekeeping(link);
			AddComponent(link, generateUniqueNames, null);
			return link;
		}

		public ILink CreateAndAddLink(string linkName, bool generateUniqueNames, OnRenamedComponentsEvent handler)
		{
			if (string.IsNullOrEmpty(linkName))
				throw new ArgumentNullException("linkName");

			ILink link = mInterfaceManager.ComponentBuilder.LinkFactory.Create();
			link.Name = linkName;
			DoLinkHousekeeping(link);
			AddComponent(link, generateUniqueNames, handler);
			return link;
		}

		public void AddLink(ILink link)
		{
			if (link is null)
				throw new ArgumentNullException("link");

			AddComponent(link, false, null);
		}

		public void AddLink(ILink link, bool generateUniqueNames)
		{
			if (link is null)
				throw new ArgumentNullException("link");

			AddComponent(link, generateUniqueNames, null);
		}

		public void AddLink(ILink link, bool generateUniqueNames, OnRenamedComponentsEvent handler)
		{
			if (link is null)
				throw new ArgumentNullException("link");

			AddComponent(link, generateUniqueNames, handler);
		}

		public bool LinkExists(string linkName)
		{
			// Links are stored under "DataLinkSet".
			return ComponentExists(linkName, "DataLinkSet");
		}

		public ILink GetNamedLink(string linkName)
		{
			return GetNamedComponent(linkName, "DataLinkSet") as ILink;
		}

		public ILink GetFirsMatchingLink(IFilter filter)
		{
			return GetSingleComponent("DataLinkSet", filter) as ILink;
		}

		public IFtiComponentList GetFilteredLinkList(IFilter filter)
		{
			return GetComponentList("DataLinkSet", filter);
		}

		public void RemoveLink(string linkName)
		{
			RemoveComponent(linkName, "DataLinkSet");
		}

		#region Algorithm methods

		public IAlgorithm CreateAndAddAlgorithm(string algorithmName, XidMLAlgorithmTypes algorithmType)
		{
			if (string.IsNullOrEmpty(algorithmName))
				throw new ArgumentNullException("algorithmName");

			// The factory chooses the algorithm class from algorithmType.
			IAlgorithm algorithm = mInterfaceManager.ComponentBuilder.AlgorithmFactory.Create(algorithmType);
			algorithm.Name = algorithmName;
			DoAlgorithmHousekeeping(algorithm);
			AddComponent(algorithm, false, null);
			return algorithm;
		}

		public IAlgorithm CreateAndAddAlgorithm(string algorithmName, XidMLAlgorithmTypes algorithmType, bool generateUniqueNames)
		{
			if (string.IsNullOrEmpty(algorithmName))
				throw new ArgumentNullException("algorithmName");

			IAlgorithm algorithm = mInterfaceManager.ComponentBuilder.AlgorithmFactory.Create(algorithmType);
			algorithm.Name = algorithmName;
			DoAlgorithmHousekeeping(algorithm);
			AddComponent(algorithm, generateUniqueNames, null);
			return algorithm;
		}

		public IAlgorithm CreateAndAddAlgorithm(string algorithmName, XidMLAlgorithmTypes algorithmType, bool generateUniqueNames, OnRenamedComponentsEvent handler)
		{
			if (string.IsNullOrEmpty(algorithmName))
				throw new ArgumentNullException("algorithmName");

			IAlgorithm algorithm = mInterfaceManager.ComponentBuilder.AlgorithmFactory.Create(algorithmType);
			algorithm.Name = algorithmName;
			DoAlgorithmHousekeeping(algorithm);
			AddComponent(algorithm, generateUniqueNames, handler);
			return algorithm;
		}

		public void AddAlgorithm(IAlgorithm algorithm)
		{
			if (algorithm is null)
				throw new ArgumentNullException("algorithm");

			AddComponent(algorithm, false, null);
		}

		public void AddAlgorithm(IAlgorithm algorithm, bool generateUniqueNames)
		{
			if (algorithm is null)
				throw new ArgumentNullException("algorithm");

			AddComponent(algorithm, generateUniqueNames, null);
		}

		public void AddAlgorithm(IAlgorithm algorithm, bool generateUniqueNames, OnRenamedComponentsEvent handler)
		{
			if (algorithm is null)
				throw new ArgumentNullException("algorithm");

			AddComponent(algorithm, generateUniqueNames, handler);
		}

		public bool AlgorithmExists(string componentName)
		{
			bool componentFound = false;
			// Gives the same result as ComponentExists with the type "AlgorithmSet".
			if (!mComponentTypes.TryGetValue("AlgorithmSet", out Dictionary<string, IFtiComponent> list))
			{
				var ex = new NonExistingXidMLTypeException(string.Format(CultureInfo.InstalledUICulture, "AlgorithmSet"));
                throw ex;
			}
			if (list.ContainsKey(componentName)) return true;

			// Need to search in aux files as well

			if (mAuxiliaryFiles.Count > 0)
			{
				ICollection<string> auxKeys = mAuxiliaryFiles.Keys;
				foreach (string lKey in auxKeys)
				{
					IXidMLFile file = mAuxiliaryFiles[lKey];
					componentFound = file.ComponentExists(componentName, "AlgorithmSet");
					if (componentFound)
						break;
				}
			}
			return componentFound;
		}

		public IAlgorithm GetNamedAlgorithm(string algorithmName)
		{
			return GetNamedComponent(algorithmName, "AlgorithmSet") as IAlgorithm;
		}

		public IFtiComponentList GetFilteredAlgorithmList(IFilter filter)
		{
			return GetComponentList("AlgorithmSet", filter);
		}

		public IAlgorithm GetFirsMatchingAlgorithm(IFilter filter)
		{
			return GetSingleComponent("AlgorithmSet", filter) as IAlgorithm;
		}

		public void RemoveAlgorithm(string algorithmName)
		{
			RemoveComponent(algorithmName, "AlgorithmSet");
		}

		#endregion

		public int GetComponentCount(string componentType)
		{
			// An unknown type throws NonExistingXidMLTypeException.
			if (!mComponentTypes.TryGetValue(componentType, out Dictionary<string, IFtiComponent> list) || list is null)
				throw new NonExistingXidMLTypeException(string.Format(CultureInfo.InstalledUICulture, "{0}", componentType));

			int count = list.Count;

			if (mAuxiliaryFiles.Count > 0)
			{
				var auxKeys = mAuxiliaryFiles.Keys;
				foreach (var key in auxKeys)
				{
					var file = mAuxiliaryFiles[key] as XidMLFile;
					// Recursive: with 3 local components, an auxiliary file holding 2, and a
					// nested auxiliary file below it holding 1, the count is 6.
					count += file.GetComponentCount(componentType);
				}
			}

			return count;
		}

		public IFtiComponentList GetComponentList(string componentType, IFilter filter)
		{
			if (componentType is null)
				throw new ArgumentNullException("componentType");

			IFtiComponentList ret = new FtiComponentList();
			// A null filter falls back to the unfiltered list.
			if (filter is null)
				return GetComponentList(componentType);

			if (!mComponentTypes.TryGetValue(componentType, out Dictionary<string, IFtiComponent> list) || list is null)
				throw new NonExistingXidMLTypeException(string.Format(CultureInfo.InstalledUICulture, componentType));

			var lKeys = list.Keys;
			foreach (string lKey in lKeys)
			{
				// Local matches are keyed by their dictionary key; auxiliary matches below are
				// keyed by component name, and the filter is passed down the tree.
				if (filter.IsSatisfiedBy(list[lKey]))
					ret.AddComponent(lKey, list[lKey]);
			}

			if (mAuxiliaryFiles.Count > 0)
			{
				var auxiliaryFileKeys = mAuxiliaryFiles.Keys;
				foreach (string key in auxiliaryFileKeys)
				{
					var mFile = mAuxiliaryFiles[key] as XidMLFile;
					foreach (IFtiComponent comp in mFile.GetComponentList(componentType, filter))
					{
						ret.AddComponent(comp.Name, comp);
					}
				}
			}
			return ret;
		}

		public IFtiComponent GetSingleComponent(string componentType, IFilter filter)
		{
			if (string.IsNullOrEmpty(componentType))
				throw new ArgumentNullException("componentType");
			if (filter is null)
				throw new ArgumentNullException("filter");

			if (!mComponentTypes.TryGetValue(componentType, out Dictionary<string, IFtiComponent> list) || list is null)
				throw new NonExistingXidMLTypeException(string.Format(CultureInfo.InstalledUICulture, componentType));

			IFtiComponent ret = null;
			var lKeys = list.Keys;
			// Takes the first local component, in dictionary enumeration order, that satisfies the
			// filter.
			foreach (string lKey in lKeys)
			{
				// if satisfied, return
				if (filter.IsSatisfiedBy(list[lKey]))
				{
					ret = list[lKey];
					break;
				}
			}

			if (ret != null)
				return ret;

			// Check aux files as well if nothing found here
			if (ret is null && mAuxiliaryFiles.Count > 0)
			{
				var auxiliaryFileKeys = mAuxiliaryFiles.Keys;
				foreach (string key in auxiliaryFileKeys)
				{
					var mFile = mAuxiliaryFiles[key] as XidMLFile;
					ret = mFile.GetSingleComponent(componentType, filter);
					if (ret != null)
						break;
				}
			}
			return ret;
		}

		public IList<string> GetComponentTypeList()
		{
			// A read-only copy of the registered type strings.
			var lReturn = new List<string>();
			var lKeys = mComponentTypes.Keys;
			foreach (string lName in lKeys)
			{
				lReturn.Add(lName);
			}
			return lReturn.AsReadOnly();
		}

		public IList<string> GetComponentNames(string componentType)
		{
			var lReturn = new List<string>();
			if (componentType is null)
				throw new ArgumentNullException("componentType");
			if (!mComponentTypes.ContainsKey(componentType))
			{
				throw new NonExistingXidMLTypeException(string.Format(CultureInfo.InvariantCulture, "Uknown component type '{0}'", componentType));
			}

			// Get the XPath of the named Type and not an individual component
			var navHelper = new XMLNavigatorHelper();
			XPathNavigator navigator = XPathNavigator;
			navHelper.SaveState(navigator);

			var componentInfo = new XidMLComponentInfo();
			string[] componentTypeXpath = componentInfo.GetComponentTypeXPath(componentType);
			// A registered type with no XPaths is reported as XidMLProcessingException.
			if (componentTypeXpath == null || componentTypeXpath.Length == 0)
			{
				throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "No XPaths for type '{0}'", componentType));
			}

			for (int i = 0; i < componentTypeXpath.Length; i++)
			{
				// Each type XPath gets "/@Name" appended, selecting the Name attribute of every
				// matching element.
				string xp = componentTypeXpath[i] + "/@Name";
				XPathNodeIterator componentList = navigator.Select(xp);
				while (componentList.MoveNext())
				{
					lReturn.Add(componentList.Current.Value);
				}
			}
			navHelper.ResetState(navigator);

			// Check the aux files as well
			if (mAuxiliaryFiles.Count > 0)
			{
				var auxKeys = mAuxiliaryFiles.Keys;
				foreach (string key in auxKeys)
				{
					var file = mAuxiliaryFiles[key] as XidMLFile;

					// Auxiliary file names are appended without removing repeats.
					IList<string> sNames = file.GetComponentNames(componentType);
					foreach (string name in sNames)
					{
						lReturn.Add(name);
					}
				}
			}

			navHelper.ResetState(navigator);
			return lReturn;
		}

		public void RemoveComponent(string componentName, string componentType)
		{
			if (string.IsNullOrEmpty(componentName))
				throw new ArgumentNullException(componentName);

			if (string.IsNullOrEmpty(componentType))
				throw new ArgumentNullException(componentType);

			// The live dictionary for the type; removing from it changes the file's state
			// directly.
			var cDictionary = GetComponentTypeList(componentType);
			// The component is looked up through the whole tree; if none has the name, the method
			// returns and nothing changes.
			var component = GetNamedComponent(componentName, componentType);
			if (component != null)
			{
				// A component held by this file is removed here; otherwise the removal is passed
				// to the file recorded as its parent.
				if (cDictionary.ContainsKey(componentName))
				{
					XPathNavigator navigator = XPathNavigator;
					if (navigator is null)
					{
						throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture, "Error processing XiDML file"));
					}

					// The first candidate path that selects a node is deleted, in the same way
					// UpdateComponentNavigator chooses the node it replaces.
					XidMLComponentInfo.GetXPathForComponent(component, out string[] type);
					for (int i = 0; i < type.Length; i++)
					{
						XPathNavigator selectRoot = navigator.SelectSingleNode(type[i]);
						if (selectRoot != null)
						{
							selectRoot.DeleteSelf();
							break;
						}
					}
					// The dictionary entry goes after the XML node, and subscribers are told only
					// once both are gone.
					cDictionary.Remove(componentName);

					// Subscribers to this file's event manager are told of the removal.
					var changedInfo = new ComponentChangedInfo { ComponentName = componentName, ComponentType = componentType };
					changedInfo.SetDataChangeType(XidMLDataChangeType.Remove);
					ComponentChangedNotify(changedInfo);
				}
				else
				// need to go up a level
				{
					// Relies on the parent file stored by housekeeping when the component was
					// added to that file.
					IXidMLFile parentFile = component.GetParentXidMLFile();
					parentFile.RemoveComponent(componentName, componentType);
				}
			}
		}

		internal Dictionary<string, IFtiComponent> GetComponentTypeList(string componentType)
		{
			// Returns the file's own dictionary, not a copy, and throws for an unknown type.
			return mComponentTypes.TryGetValue(componentType, out Dictionary<string, IFtiComponent> list) ? list : throw new NonExistingXidMLTypeException(string.Format(CultureInfo.InstalledUICulture, "{0}", componentType));
		}

		internal void AddManyComponent(string componentType, IList<IFtiComponent> componentList, bool generateUniqueNames = false, OnRenamedComponentsEvent renameEvent = null)
		{
			if (componentList is null)
				throw new ArgumentNullException("componentList");

			if (!mComponentTypes.TryGetValue(componentType, out Dictionary<string, IFtiComponent> components))
				throw new NonExistingXidMLTypeException(string.Format(CultureInfo.InstalledUICulture, "{0}", componentType));

			var componentInfo = new XidMLComponentInfo();
			// The list node's path is resolved once, before the loop, for the whole batch.
			string componentListXPath = componentInfo.GetBaseComponentListXPath(componentType);
			XPathNavigator navigator = XPathNavigator;
			XPathNavigator chooseList = navigator.SelectSingleNode(componentListXPath);
			foreach (IFtiComponent component in componentList)
			{
				// Unlike AddComponent, housekeeping runs for each component before its duplicate
				// check, and no change notification is sent.
				DoComponentHouskeeping(component);
				XPathNavigator cNav = component.GetXPathNavigator();
				var navHelper = new XMLNavigatorHelper();
				navHelper.SaveState(cNav);

				// Holds at most one old-to-new pair, because each component is renamed at most
				// once.
				var dNamesDict = new Dictionary<string, string>();
				// The duplicate check covers the auxiliary files too.
				bool compExists = ComponentExists(component.Name, componentType);
				if (compExists)
				{
					if (generateUniqueNames == false)
					{
						var ex = new DuplicateComponentNameException(string.Format(CultureInfo.InstalledUICulture, component.Name))
						{
							ComponentName = component.Name,
						};
						throw ex;
					}
					else
					{
						string oldName = component.Name;
						// The unique name is generated against this file and its auxiliary files.
						string newName = XidMLHelper.GenerateUniqueComponentName(this, componentType, oldName);
						component.Name = newName;
						dNamesDict.Add(oldName, newName);
					}
				}

				Dictionary<string, IFtiComponent> list = null;
				GetComponentListForXidMLFile(componentType, ref list);
				if (list != null)
				{
					if (navigator is null)
					{
						throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture, "Error processing XidML file"));
					}

					// Creates the type and list nodes if they are missing.
					MakeSureComponentListExists(component);
					if (chooseList != null)
					{
						XPathNavigator cnav = component.GetXPathNavigator();
						if (cnav is null)
						{
							throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture, "Error processing XidML file"));
						}
						// AppendChild parses the string and inserts a copy, so later edits to the
						// component reach this document only through its update delegate.
						chooseList.AppendChild(cnav.OuterXml);

                        component.StoreParentXidMLFile(this);

						list.Add(component.Name, component);

						if (component is FtiComponent vComponent)
							vComponent.EventManager = mEventManager;
					}
				}

				// The handler is called once per renamed component, not once for the whole batch.
				if (renameEvent != null && dNamesDict.Count > 0)
					renameEvent(dNamesDict);

				navHelper.ResetState(cNav);
			}
		}

		/// <summary>
		/// Core add path. It runs the duplicate check with optional rename, then housekeeping, then
		/// writes the XML and finally the dictionary entry. The rename has to come before the XML
		/// is written so the appended markup carries the new name.
		/// </summary>
		internal void AddComponent(string componentType, IFtiComponent component, bool generateUniqueNames, OnRenamedComponentsEvent renameEvent)
		{
			if (component is null)
				throw new ArgumentNullException("component");

			// A component must have a name before it can be keyed in a dictionary.
			if (string.IsNullOrEmpty(component.Name))
				throw new InvalidComponentNameException(string.Format(CultureInfo.InstalledUICulture, "No zero length strings"));

			if (!mComponentTypes.TryGetValue(componentType, out Dictionary<string, IFtiComponent> components))
				throw new NonExistingXidMLTypeException(string.Format(CultureInfo.InstalledUICulture, "{0}", componentType));

			XPathNavigator cNav = component.GetXPathNavigator();
			var navHelper = new XMLNavigatorHelper();
			// The component navigator's position is saved here and restored at the end.
			navHelper.SaveState(cNav);

			var dNamesDict = new Dictionary<string, string>();
			// A name used anywhere in the auxiliary tree counts as a duplicate.
			bool compExists = ComponentExists(component.Name, componentType);
			if (compExists)
			{
				if (generateUniqueNames == false)
				{
					var ex = new DuplicateComponentNameException(string.Format(CultureInfo.InstalledUICulture, component.Name))
					{
						ComponentName = component.Name,
					};
					throw ex;
				}
				else
				{
					string oldName = component.Name;
					string newName = XidMLHelper.GenerateUniqueComponentName(this, componentType, oldName);
					// If "p1" is taken, the component gets the generated name before its markup is
					// copied, and the pair "p1" to that new name is passed to the handler after
					// the add.
					component.Name = newName;
					dNamesDict.Add(oldName, newName);
				}
			}

			// Housekeeping runs once the component is accepted, so a refused duplicate does not
			// point at this file.
			DoComponentHouskeeping(component);

			Dictionary<string, IFtiComponent> list = null;
			GetComponentListForXidMLFile(componentType, ref list);
			if (list != null)
			{
				XPathNavigator navigator = XPathNavigator;
				if (navigator is null)
				{
					throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture, "Error processing XidML file"));
				}

				// Makes sure the type node and list node exist before the list node is selected.
				MakeSureComponentListExists(component);
				string componentListXPath = GetComponentListXPath(component);
				XPathNavigator chooseList = navigator.SelectSingleNode(componentListXPath);
				if (chooseList != null)
				{
					XPathNavigator cnav = component.GetXPathNavigator();
					if (cnav is null)
					{
						throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture, "Error processing XidML file"));
					}
					// The component's markup is copied into the document as parsed text.
					chooseList.AppendChild(cnav.OuterXml);

					// Keyed by the final name, after any rename.
					list.Add(component.Name, component);

					if (component is FtiComponent vComponent)
						vComponent.EventManager = mEventManager;

					// Subscribers to this file's event manager are told of the new component.
					var changedInfo = new ComponentChangedInfo { ComponentName = component.Name, ComponentType = componentType };
					changedInfo.SetDataChangeType(XidMLDataChangeType.Insert);
					ComponentChangedNotify(changedInfo);
				}
			}

			// The rename handler runs after the component is in place, and only if a rename
			// happened.
			if (renameEvent != null && dNamesDict.Count > 0)
				renameEvent(dNamesDict);

			navHelper.ResetState(cNav);
		}

		internal void ProcessAuxiliaryFile(string fileURL)
		{
			var fi = new FileInfo(fileURL);
			if (!fi.Exists)
			{
				throw new FileNotFoundException(string.Format(CultureInfo.InvariantCulture, "The file '{0}' cannot be found", fileURL));
			}

			// Read as version 3.0.0, and the main file is stored as its parent before
			// registration.
			var fr = new XidMLFileReader(SupportedXidMLVersions.V3_0_0);
			IXidMLFile parentXidMLFile = fr.ReadFile(fileURL);
			IXidMLFile mainFile = this;
			parentXidMLFile.StoreParentXidMLFile(mainFile);
			ProcessAuxiliaryFile(fileURL, parentXidMLFile, null);
		}

		internal void ProcessAuxiliaryFile(string fileURL, OnDuplicateComponentNamesInAuxiliaryFileEvent handler)
		{
			var fi = new FileInfo(fileURL);
			if (!fi.Exists)
			{
				throw new FileNotFoundException(string.Format(CultureInfo.InvariantCulture, "The file '{0}' cannot be found", fileURL));
			}

			var fr = new XidMLFileReader(SupportedXidMLVersions.V3_0_0);
			IXidMLFile parentXidMLFile = fr.ReadFile(fileURL);
			IXidMLFile mainFile = this;
			parentXidMLFile.StoreParentXidMLFile(mainFile);
			ProcessAuxiliaryFile(fileURL, parentXidMLFile, handler);
		}

		internal void ProcessAuxiliaryFile(string fileURL, IXidMLFile xmlFile)
		{
			ProcessAuxiliaryFile(fileURL, xmlFile, null);
		}

		/// <summary>
		/// Registers a file in the dictionary with the same checks as AddAuxiliaryFile, but leaves
		/// the document's AuxiliaryFiles element as it is.
		/// </summary>
		internal void ProcessAuxiliaryFile(string fileURL, IXidMLFile xmlFile, OnDuplicateComponentNamesInAuxiliaryFileEvent handler)
		{
			if (fileURL is null)
				throw new ArgumentNullException("fileURL");

			if (xmlFile is null)
				throw new ArgumentNullException("xmlFile");

			// Check if file is already referenced
			if (IsAuxiliaryFileReferenced(fileURL))
				throw new AuxiliaryFileAlreadyReferencedException(string.Format(CultureInfo.InstalledUICulture, fileURL));

			if (!mAuxiliaryFiles.ContainsKey(fileURL))
			{
				if (!ContainsClashingComponentNames(fileURL, xmlFile, handler))
				{
					mAuxiliaryFiles.Add(fileURL, xmlFile);
				}
				else
				{
					throw new DuplicateComponentNameException(string.Format(CultureInfo.InvariantCulture, "The file '{0}' contains one of or more duplicate component names", fileURL));
				}
			}
			else
			{
				throw new AuxiliaryFileAlreadyReferencedException(string.Format(CultureInfo.InstalledUICulture, fileURL));
			}
		}

		internal bool ProcessExistingComponent(string componentType, IFtiComponent component)
		{
			return ProcessExistingComponent(componentType, component, true);
		}

		internal bool ProcessExistingComponent(string componentType, IFtiComponent component, bool doComponentHousekepping)
		{
			// Records a component in the dictionary without writing any XML.
			if (!mComponentTypes.TryGetValue(componentType, out Dictionary<string, IFtiComponent> components))
				throw new NonExistingXidMLTypeException(string.Format(CultureInfo.InstalledUICulture, "{0}", componentType));

			if (string.IsNullOrEmpty(component.Name))
				throw new InvalidComponentNameException(string.Format(CultureInfo.InstalledUICulture, component.Name));

			// The event manager is assigned before the duplicate check, so a duplicate parameter
			// still gets this file's manager.
			if (component is FtiComponent vComponent)
				vComponent.EventManager = mEventManager;

			Dictionary<string, IFtiComponent> list = null;
			GetComponentListForXidMLFile(componentType, ref list);
			if (!ComponentExists(component.Name, componentType))
			{
				var component_info = new XidMLComponentInfo();
				component_info.GetBaseComponentListXPath(component);
				// The housekeeping step can be skipped by passing false.
				if (doComponentHousekepping)
				{
					DoComponentHouskeeping(component);
				}
				list.Add(component.Name, component);
			}
			else
			{
				// A duplicate parameter is skipped and reported by returning false; a duplicate of
				// any other type throws DuplicateComponentNameException.
				if (componentType.Equals("ParameterSet"))
				{
					return false;
				}
				var ex = new DuplicateComponentNameException(string.Format(CultureInfo.InstalledUICulture, component.Name))
				{
					ComponentName = component.Name,
				};
                throw ex;
			}

			return true;
		}

		public IXidMLFile GetParentXidMLFile()
		{
			return mParentXidMLFile;
		}

		protected IXidMLFile GetMainXidMLFile()
		{
			// Recursive: each parent asks its own parent, until a file with no parent returns
			// itself.
			return mParentXidMLFile != null ? mParentXidMLFile.MainXidMLFile : this;
		}

		protected IList<string> GetAuxiliaryFileList()
		{
			var al = new List<string>();
			var keys = mAuxiliaryFiles.Keys;
			foreach (string key in keys)
			{
				al.Add(key);
			}
			return al.AsReadOnly();
		}

		protected IXidMLFileList GetAuxiliaryFileObjectList()
		{
			IXidMLFileList list = new XidMLFileList();

			// Keys are passed back to GetAuxiliaryFile unchanged, so prefixed entries resolve
			// under their "prefix:URL" key.
			foreach (string file in AuxiliaryFileNames)
			{
				IXidMLFile aux = null;
				GetAuxiliaryFile(file, ref aux);
				list.AddFile(file, aux);
			}
			return list;
		}

		protected XPathNodeIterator GetComponentListIterator(IFtiComponent component, XPathNavigator navigator)
		{
			if (component is null)
				throw new ArgumentNullException("component");
			if (navigator is null)
				throw new ArgumentNullException("navigator");

			// Ensures the list node exists before it is selected.
			MakeSureComponentListExists(component);

			var helper = new XMLNavigatorHelper();
			helper.SaveState(navigator);

			string listXPath = GetComponentListXPath(component);
			return navigator.Select(listXPath);
		}

		protected void MakeSureComponentListExists(IFtiComponent component)
		{
			if (component is null)
				throw new ArgumentNullException("component");

			// Works in two levels: the type node under the root is appended if missing, then the
			// list node under it.
			XPathNavigator navigator = XPathNavigator;
			var helper = new XMLNavigatorHelper();
			helper.SaveState(navigator);
			string XpathListType = XidMLComponentInfo.GetComponentTypeForComponent(component);

			var componentInfo = new XidMLComponentInfo();
			string componentListXPath = componentInfo.GetBaseComponentListXPath(component);

			string typeXPath;
			XidMLComponentInfo.GetXPathForComponentClass(component, out typeXPath);
			XPathNavigator typeRoot = navigator.SelectSingleNode(typeXPath);
			if (typeRoot == null)
			{
				string typeString = componentInfo.GetComponentClassXMLString(XpathListType);
				navigator.AppendChild(typeString);
				// The type node is selected again after appending, so the list node can be added
				// under the new element.
				typeRoot = navigator.SelectSingleNode(typeXPath);
			}

			XPathNavigator subTypeNode = navigator.SelectSingleNode(componentListXPath);
			if (subTypeNode == null)
			{
				string typeString = componentInfo.GetComponentSubclassXMLString(XpathListType);
				typeRoot.AppendChild(typeString);
			}

			// The navigator position is restored after the appends.
			helper.ResetState(navigator);
		}

		protected string GetComponentListXPath(IFtiComponent component)
		{
			if (component is null)
				throw new ArgumentNullException("component");

			var componentInfo = new XidMLComponentInfo();
			return componentInfo.GetBaseComponentListXPath(component);
		}

		protected void GetComponentListForXidMLFile(string componentType, ref Dictionary<string, IFtiComponent> componentList)
		{
			// Hands back the live dictionary through the ref parameter; an unknown type throws.
			if (!mComponentTypes.TryGetValue(componentType, out componentList))
				throw new NonExistingXidMLTypeException(string.Format(CultureInfo.InstalledUICulture, "{0}", componentType));
		}

		protected bool FileExists(string fileURL)
		{
			if (string.IsNullOrEmpty(fileURL))
				throw new ArgumentNullException("fileURL");

			// A relative path is resolved against the process's current directory by FileInfo.
			var fi = new FileInfo(fileURL);
			return fi.Exists;
		}

		protected IFtiComponentList GetParameterList()
		{
			return GetComponentList("ParameterSet");
		}

		protected IFtiComponentList GetParameterUnitList()
		{
			return GetComponentList("ParameterUnitSet");
		}

		protected IFtiComponentList GetInstrumentList()
		{
			return GetComponentList("InstrumentSet");
		}

		protected IFtiComponentList GetInstrumentGroupList()
		{
			return GetComponentList("InstrumentGroupSet");
		}

		protected IFtiComponentList GetLinkList()
		{
			return GetComponentList("DataLinkSet");
		}

		protected IFtiComponentList GetLinkGroupList()
		{
			return GetComponentList("DataLinkGroupSet");
		}

		protected IFtiComponentList GetPackageList()
		{
			return GetComponentList("PackageSet");
		}

		protected IFtiComponentList GetPackageGroupList()
		{
			return GetComponentList("PackageGroupSet");
		}

		protected IFtiComponentList GetParameterGroupList()
		{
			return GetComponentList("ParameterGroupSet");
		}

		protected IFtiComponentList GetAlgorithmList()
		{
			return GetComponentList("AlgorithmSet");
		}

		protected IFtiComponentList GetAlgorithmGroupList()
		{
			return GetComponentList("AlgorithmGroupSet");
		}

		protected void CreateXidMLComponentDictionaries()
		{
			// Replaces the auxiliary map, the type map and every per-type dictionary with new
			// empty ones; the type map is left with no entries.
			mAuxiliaryFiles = new Dictionary<string, IXidMLFile>();
			mComponentTypes = new Dictionary<string, Dictionary<string, IFtiComponent>>();
			mParameterSet = new Dictionary<string, IFtiComponent>();
			mParameterUnitSet = new Dictionary<string, IFtiComponent>();
			mParameterGroupSet = new Dictionary<string, IFtiComponent>();
			mInstrumentSet = new Dictionary<string, IFtiComponent>();
			mInstrumentGroupSet = new Dictionary<string, IFtiComponent>();
			mPackageSet = new Dictionary<string, IFtiComponent>();
			mPackageGroupSet = new Dictionary<string, IFtiComponent>();
			mAlgorithmSet = new Dictionary<string, IFtiComponent>();
			mAlgorithmGroupSet = new Dictionary<string, IFtiComponent>();
			mDataLinkSet = new Dictionary<string, IFtiComponent>();
			mDataLinkGroupSet = new Dictionary<string, IFtiComponent>();
			mAddenda = new Dictionary<string, IFtiComponent>();
		}

		protected void XidMLFileChangedNotify(XidMLFileChangedInfo fileChangedInfo)
		{
			var lHandlers = mEventManager.AllXidMLFileChangedHandlers;
			foreach (OnXidMLFileChangedEvent lHandler in lHandlers)
			{
				// A handler that throws is unsubscribed, and the handlers after it still run.
				try
				{
					lHandler(fileChangedInfo);
				}
				catch
				{
					mEventManager.UnSubscribe(lHandler);
				}
			}
		}

		protected void ComponentChangedNotify(ComponentChangedInfo componentChangedInfo)
		{
			var lHandlers = mEventManager.AllComponentChangedHandlers;
			foreach (OnComponentChangedEvent lHandler in lHandlers)
			{
				// A handler that throws is unsubscribed, and the handlers after it still run.
				try
				{
					lHandler(componentChangedInfo);
				}
				catch
				{
					mEventManager.UnSubscribe(lHandler);
				}
			}
		}

		/// <summary>
		/// Because of Conditional("Log"), calls to this method are compiled only when the Log
		/// symbol is defined where they are made.
		/// </summary>
		[System.Diagnostics.Conditional("Log")]
		protected void InitialiseLog()
		{
			System.Threading.Interlocked.Increment(ref mInstanceCount);
			AppDomain currDom = AppDomain.CurrentDomain;
			string path = currDom.BaseDirectory;
			// The first instance logs to XidMLFile.log in the application's base directory; the
			// second to XidMLFile_2.log, and so on.
			string fileName = mInstanceCount == 1 ? path + "\\XidMLFile.log" : path + "\\XidMLFile_" + mInstanceCount.ToString() + ".log";

			mDebugLogger = new DebugLogger(fileName);
		}

		[System.Diagnostics.Conditional("Log")]
		protected void Log(string text)
		{
			string fileName = "";
			string logText = text;

			try
			{
				// A failure to get the file name is ignored, and the text is then logged without a
				// prefix.
				fileName = GetFileName();
			}
			catch
			{
			}

			if (!string.IsNullOrEmpty(fileName))
			{
				logText = fileName + " : " + logText;
			}
			// Uses the logger that InitialiseLog creates.
			mDebugLogger.Log(logText);
		}

		private static string GetComponentTypeString(IFtiComponent component)
		{
			// Interfaces are tested before the group classes, and the first matching case gives
			// the type; anything else gives null.
			switch (component)
			{
				case IXVIVEL.XidML.Instrumentation.IInstrument instrument:
					return "InstrumentSet";

				case XidMLInstrumentGroup instrumentGroup:
					return "InstrumentGroupSet";

				case IPackage package:
					return "PackageSet";

				case XidMLPackageGroup packageGroup:
					return "PackageGroupSet";

				case IXVIVEL.XidML.IParameter parameter:
					return "ParameterSet";

                case IParameterUnit parameterUnit:
					return "ParameterUnitSet";

                case XidMLParameterGroup parameterGroup:
					return "ParameterGroupSet";

				case IAlgorithm algorithm:
					return "AlgorithmSet";

				case XidMLAlgorithmGroup algorithmGroup:
					return "AlgorithmGroupSet";

				case ILink link:
					return "DataLinkSet";

				case XidMLLinkGroup linkGroup:
					return "DataLinkGroupSet";

				default:
					return null;
			}
		}

		private void AddAuxialiryFileToXML(string fileURL, string prefix = null)
		{
			XPathNavigator navigator = null;
			// The queries below use absolute paths, so they need a root element named xidml in no
			// namespace.
			base.GetXPathNavigator(ref navigator);
			var helper = new XMLNavigatorHelper();
			helper.SaveState(navigator);
			XPathNodeIterator auxFiles = navigator.Select("/xidml/AuxiliaryFiles");
			// When no AuxiliaryFiles element exists, one is created, holding this file, as the
			// first child of the root.
			if (auxFiles.Count == 0)
			{
				string auxString = "<AuxiliaryFiles><AuxiliaryFile>";
				// SecurityElement.Escape turns characters such as & and < into entities, so
				// "a&b.xidml" is written as "a&amp;b.xidml".
				auxString += System.Security.SecurityElement.Escape(fileURL);
				auxString += "</AuxiliaryFile></AuxiliaryFiles>";
				navigator.PrependChild(auxString);
				if (prefix != null)
				{
					// The Index attribute goes on the element just added, found as the last
					// AuxiliaryFile.
					navigator.SelectSingleNode("/xidml/AuxiliaryFiles/AuxiliaryFile[last()]").CreateAttribute("", "Index", "", prefix);
				}
			}
			else
			{
				auxFiles.MoveNext();
				string aux = "<AuxiliaryFile>" + System.Security.SecurityElement.Escape(fileURL) + "</AuxiliaryFile>";
				// Later files are appended inside the existing AuxiliaryFiles element.
				auxFiles.Current.AppendChild(aux);
				if (prefix != null)
				{
					auxFiles.Current.SelectSingleNode("./AuxiliaryFile[last()]").CreateAttribute("", "Index", "", prefix);
				}
			}

			helper.ResetState(navigator);
		}

		private void RemoveAuxialiaryFileFromXML(string fileURL, string prefix = null)
		{
			XPathNavigator navigator = XPathNavigator;
			XPathNodeIterator auxFiles = navigator.Select("/xidml/AuxiliaryFiles/AuxiliaryFile");
			while (auxFiles.MoveNext())
			{
				// A prefix, when given, must also match the element's Index.
				if (auxFiles.Current.Value == fileURL
					&& (prefix == null || auxFiles.Current.GetAttribute("Index", "") == prefix))
				{
					// Only the first matching element is deleted.
					auxFiles.Current.DeleteSelf();
					break;
				}
			}
        }

		private bool ContainsClashingComponentNames(string fileURL, IXidMLFile xidMLFile, OnDuplicateComponentNamesInAuxiliaryFileEvent handler)
		{
			bool clashingNames = false;

			// Get list of component types to check
			IList<string> typeList;
			{
				// Every registered type is checked, including the group types and Addenda.
				var keys = mComponentTypes.Keys;
				typeList = new List<string>();
				foreach (string key in keys)
				{
					typeList.Add(key);
				}
			}

			var info = new DuplicateAuxComponentInfoList();
			// Now check each file
			foreach (string type in typeList)
			{
				// The auxiliary file's list includes its own nested auxiliary files.
				IFtiComponentList cList = xidMLFile.GetComponentList(type);
				int count = 0; // Record the 1st 10 clashed in any one family Type
				if (cList != null)
				{
					foreach (string name in cList.ComponentNames)
					{
						// A clash is a name that already exists anywhere in this file's tree for
						// the same type.
						if (ComponentExists(name, type))
						{
							// A name already recorded for an earlier type is not counted again.
							if (!info.ContainsComponent(name))
							{
								var inf = new DuplicateAuxComponentInfo
								{
									AuxiliaryFileName = fileURL,
									ComponentType = type,
									ComponentName = name,
								};
								info.AddComponentInfo(inf);
								clashingNames = true;
								count++;
							}
							// At most ten clashes are recorded per type; when a type reaches ten,
							// the whole scan stops and later types are not checked.
							if (count == 10)
								break;
						}
					}
				}
				if (count == 10)
					break;
			}

			// The handler is called only when at least one clash was found.
			if (handler != null && info.Count > 0)
				handler(info);

			return clashingNames;
		}

		private string GetNameFromXPathElement(string XPathElement)
		{
			string[] sa = XPathElement.Split("@".ToCharArray());
			// Returns the text after the first '@': "@g1" and "Group@g1" both give "g1". A segment
			// with no '@' throws IndexOutOfRangeException.
			return sa[1];
		}

		private static string ConvertXidMLComponentTypeToPredefinedStringConstant(IFtiComponent componentType)
		{
			// Only the six non-group types are mapped; groups and any other type throw
			// InvalidComponentTypeException.
			switch (componentType)
			{
				case IXVIVEL.XidML.Instrumentation.IInstrument instrument:
					return "InstrumentSet";

				case IAlgorithm algorithm:
					return "AlgorithmSet";

				case ILink link:
					return "DataLinkSet";

				case IPackage package:
					return "PackageSet";

				case IXVIVEL.XidML.IParameter parameter:
					return "ParameterSet";

                case IParameterUnit parameterUnit:
					return "ParameterUnitSet";

                default:
					throw new InvalidComponentTypeException();
			}
		}

		internal bool TryRemoveComponentFromList(string componentName, string componentType)
		{
			// Removes the entry from the dictionary only; the XML is left as it is and no
			// notification is sent.
			if (string.IsNullOrEmpty(componentName) || string.IsNullOrEmpty(componentType))
			{
				return false;
			}
			bool found = true;
			if (!mComponentTypes.TryGetValue(componentType, out Dictionary<string, IFtiComponent> componentList))
			{
				found = false;
			}
			if (componentList is null || !componentList.ContainsKey(componentName))
			{
				// An unknown type or a name not in the dictionary gives false.
				return false;
			}
			componentList.Remove(componentName);
			return found;
		}
		#endregion
    }
}
