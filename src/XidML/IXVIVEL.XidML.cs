/*
 * Loads XidML XML documents, keeps them, edits their groups and writes them back out.
 * XidMLFileReader loads an XmlDocument and checks that the root element is named "xidml". It then
 * compiles the XPath queries listed for each component type and builds a component for every
 * matching node through the component factory. Nodes whose component the file rejects are deleted,
 * and finally every auxiliary file named in the document is read. XidMLFileList keys loaded files
 * by name, XidMLFileWriter saves a document and then the auxiliary files it holds, and XidMLGroup
 * edits a group element through its top-level subgroup. XidMLHelper makes suffixed unique names
 * and finds component nodes, and XidmlModeValuePair maps a node's Mode attribute and text to a
 * typed value.
 */
using IXVIVEL.Base;
using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XML;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.XPath;
namespace IXVIVEL.XidML {
    /// <summary>
    /// Keeps loaded files in a dictionary keyed by file name. Enumeration, FileNames and Files all
    /// walk the same key collection, so while the list is unchanged they give names and files in
    /// matching order.
    /// </summary>
    public class XidMLFileList : IXidMLFileList {
        /// <summary>
        /// Uses the default string comparer, so names are matched exactly and case-sensitively.
        /// </summary>
        readonly Dictionary<string, IXidMLFile> XMLFiles;
        public XidMLFileList() {
            XMLFiles = new Dictionary<string, IXidMLFile>();
        }
        #region Implementation of IEnumerable<IXidMLFile>
        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<IXidMLFile> GetEnumerator() {
            // Each yielded file is found by looking up its key. Adding or removing files while
            // enumerating makes the key enumerator throw InvalidOperationException.
            Dictionary<string, IXidMLFile>.KeyCollection keysEnum = XMLFiles.Keys;
            foreach (string fileName in keysEnum) {
                yield return XMLFiles[fileName];
            }
        }
        #endregion
        #region Implementation of IXidMLFileList
        public IXidMLFile this[string fileName] {
            get {
                // An unknown name raises NonExistingFileException rather than the dictionary's
                // KeyNotFoundException.
                if (XMLFiles.TryGetValue(fileName, out var XidMLFile)) return XidMLFile;
                throw new NonExistingFileException(string.Format(CultureInfo.InstalledUICulture, fileName));
            }
            set {
                if (!XMLFiles.ContainsKey(fileName)) {
                    throw new NonExistingFileException(string.Format(CultureInfo.InstalledUICulture, fileName));
                }
            }
        }
        public void Clear() {
            XMLFiles.Clear();
        }
        public bool HasNamedFile(string fileName) {
            return XMLFiles.ContainsKey(fileName);
        }
        /// <summary>
        /// Scans every stored file, so the cost grows with the list, unlike the key lookup in
        /// HasNamedFile.
        /// </summary>
        public bool ContainsFile(IXidMLFile file) {
            return XMLFiles.ContainsValue(file);
        }
        /// <summary>
        /// A name already present makes Dictionary.Add throw ArgumentException, and a null name
        /// makes it throw ArgumentNullException; use TryAddFile to get false instead.
        /// </summary>
        public void AddFile(string fileName, IXidMLFile file) {
            XMLFiles.Add(fileName, file);
        }
        public bool TryAddFile(string fileName, IXidMLFile file) {
            // An empty name, a null file or a name already in the list gives false.
            if (string.IsNullOrEmpty(fileName) || file == null || XMLFiles.ContainsKey(fileName)) return false;
            XMLFiles.Add(fileName,file);
            return true;
        }
        public void AddFile(IXidMLFile file) {
            XmlDocument xmlDocumentObject = null;
            (file as XidMLFile)?.GetDocumentObject(ref xmlDocumentObject);
            string fileName = xmlDocumentObject.BaseURI;
            Uri uriOfFileName = new Uri(xmlDocumentObject.BaseURI);
            fileName = uriOfFileName.LocalPath;
            if(fileName.Length == 0) {
                throw new InvalidFileNameException(string.Format(CultureInfo.InstalledUICulture,"No zero-length strings"));
            }
            XMLFiles.Add(fileName, file);
        }
        public bool RemoveFile(string fileName) {
            return XMLFiles.Remove(fileName);
        }
        /// <summary>
        /// Uses the dictionary indexer, so an unknown name throws KeyNotFoundException here,
        /// whereas the indexer property throws NonExistingFileException.
        /// </summary>
        public void GetFile(string fileName, out IXidMLFile file) {
            file = XMLFiles[fileName];
        }
        public bool TryGetFile(string fileName, out IXidMLFile file) {
            // An unknown name gives false with file set to null.
            return XMLFiles.TryGetValue(fileName, out file);
        }
        public int Count {
            get { return XMLFiles.Count; }
        }
        public string[] FileNames {
            get {
                // Builds a new array on every call, so changing it does not change the list.
                string[] FileNames = new string[XMLFiles.Count];
                Dictionary<string, IXidMLFile>.KeyCollection i = XMLFiles.Keys;
                int index = 0;
                foreach(string ss in i) {
                    FileNames[index] = ss;
                    index++;
                }
                return FileNames;
            }
        }
        public IXidMLFile[] Files {
            get {
                // Builds a new array on every call, in the same key order as FileNames.
                IXidMLFile[] Files = new IXidMLFile[XMLFiles.Count];
                Dictionary<string, IXidMLFile>.KeyCollection i = XMLFiles.Keys;
                int index = 0;
                foreach(string ss in i) {
                    Files[index] = XMLFiles[ss];
                    index++;
                }
                return Files;
            }
        }
        #endregion
    }
    /// <summary>
    /// Holds per-read state in its fields: the compiled queries per component type, the current
    /// navigator and the version. Each read overwrites this state, so one instance should serve one
    /// read at a time.
    /// </summary>
    public class XidMLFileReader : IXidMLFileReader {
        readonly XmlReaderSettings ReaderSettings;
        /// <summary>
        /// Maps a component type to its compiled XPath queries. It is cleared and refilled on every
        /// read by CompileAndStoreXidMLXPaths.
        /// </summary>
        readonly Dictionary<string, XPathExpression[]> XidMLXPathDictionary;
        XPathExpression AuxiliaryFileQuery = null;
        readonly Dictionary<string, IXidMLFile> AuxiliaryFiles;
        readonly XidMLComponentInfo ComponentInfo;
        XPathNavigator CurrentXidMLNavigator = null;
        /// <summary>
        /// Passed to every component factory that CreateComponentList makes. The path-based read
        /// replaces it with the version found in the root element.
        /// </summary>
        SupportedXidMLVersions mXidMLVersion = SupportedXidMLVersions.V3_0_0;
        #region Constructor
        public XidMLFileReader(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) {
            mXidMLVersion = version;
            XidMLXPathDictionary = new Dictionary<string, XPathExpression[]>();
            ComponentInfo = new XidMLComponentInfo();
            AuxiliaryFiles = new Dictionary<string, IXidMLFile>();
            ReaderSettings = new XmlReaderSettings {
                ValidationType = ValidationType.Schema
            };
            ReaderSettings.ValidationFlags |= XmlSchemaValidationFlags.ProcessInlineSchema;
            ReaderSettings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
            ReaderSettings.ValidationEventHandler += ValidationCallBack;
        }
        #endregion
        #region Implementation of IXidMLFileReader
        /// <summary>
        /// Goes through the overload that detects the version from the root's Version attribute
        /// before creating the file object.
        /// </summary>
        public IXidMLFile ReadFile(string fileURL) {
            return ReadDataFromFile(fileURL);
        }
        /// <summary>
        /// The file is created with its default version, and the reader's current version is what
        /// the component factory uses for this stream.
        /// </summary>
        public IXidMLFile ReadFile(MemoryStream ms) {
            IXidMLFile XidMLFile = new XidMLFile();
            ReadDataFromFile(ms, ref XidMLFile);
            return XidMLFile;
        }
        #endregion
        #region Private Data Members
        /// <summary>
        /// Fills a file object the caller supplies. The document must be attached to the file
        /// before the root check, because the check reads RootXidMLNode from the file rather than
        /// from the document.
        /// </summary>
        protected void ReadDataFromFile(string fileURL, ref IXidMLFile xidMLFile) {
            if (string.IsNullOrEmpty(fileURL)) {
                throw new ArgumentNullException("fileURL");
            }
            if (xidMLFile == null) {
                throw new ArgumentNullException("xidMLFile");
            }
            XmlDocument xmlDocumentObject = new XmlDocument();
            // XmlDocument.Load takes a path or URL and records it as the document's BaseURI, which
            // XidMLFileList.AddFile and XidMLFileWriter.WriteFile(IXidMLFile) later turn back into
            // a path.
            xmlDocumentObject.Load(fileURL);
            if (xidMLFile is XidMLFile file) {
                file.DocumentObject = xmlDocumentObject;
            }
   
            // The comparison is exact and case-sensitive on the root node's name. The cast assumes
            // the file is an XidMLFile.
            if (string.Compare(((XidMLFile) xidMLFile)?.RootXidMLNode.NodeName, "xidml") != 0) {
                throw new XidMLProcessingException("Not a XidML file?");
            }
            XmlElement element = xmlDocumentObject.DocumentElement;
            // The navigator is kept in a field because ProcessAuxiliaryFileList compiles its query
            // with it.
            CurrentXidMLNavigator = element.CreateNavigator();
            // The order matters. Queries must be compiled before the component lists read them,
            // and component creation may delete nodes before the auxiliary file list is read.
            CompileAndStoreXidMLXPaths(CurrentXidMLNavigator);
            CreateXidMLComponentLists(ref xidMLFile, ref CurrentXidMLNavigator);
            ProcessAuxiliaryFileList(xidMLFile, CurrentXidMLNavigator);
        }
        /// <summary>
        /// Same steps as the path overload, but the document is read from the stream's current
        /// position.
        /// </summary>
        protected void ReadDataFromFile(MemoryStream memoryStream, ref IXidMLFile xidMLFile) {
            if (memoryStream == null) {
                throw new ArgumentNullException("memoryStream");
            }
            if (xidMLFile == null) {
                throw new ArgumentNullException("xidMLFile");
            }
            XmlDocument xmlDocumentObject = new XmlDocument();
            xmlDocumentObject.Load(memoryStream);
            if (xidMLFile is XidMLFile file) {
                file.DocumentObject = xmlDocumentObject;
            }

            if (string.Compare(((XidMLFile) xidMLFile)?.RootXidMLNode.NodeName, "xidml") != 0) {
                throw new XidMLProcessingException("Not a XidML file?");
            }
            XmlElement element = xmlDocumentObject.DocumentElement;
            CurrentXidMLNavigator = element.CreateNavigator();
            CompileAndStoreXidMLXPaths(CurrentXidMLNavigator);
            CreateXidMLComponentLists(ref xidMLFile, ref CurrentXidMLNavigator);
            ProcessAuxiliaryFileList(xidMLFile, CurrentXidMLNavigator);
        }
        /// <summary>
        /// The root check uses LocalName, so a prefixed root element such as x:xidml also passes.
        /// The version is read before the file object is created so that the object and the
        /// component factory agree on it.
        /// </summary>
        protected IXidMLFile ReadDataFromFile(string fileURL) {
            if (string.IsNullOrEmpty(fileURL)) {
                throw new ArgumentNullException("fileURL");
            }
            XmlDocument xmlDocumentObject = new XmlDocument();
            xmlDocumentObject.Load(fileURL);
            if (string.Compare(xmlDocumentObject.DocumentElement.LocalName,
                "xidml") != 0) {
                throw new XidMLProcessingException("Not a XidML file?");
            }
            XmlNode root = xmlDocumentObject.DocumentElement;
            XPathNavigator nav = root.CreateNavigator();
            // Reads the Version attribute in the root element's own namespace URI;
            // XPathNavigator.GetAttribute returns an empty string when it is missing.
            mXidMLVersion = IXVIVEL.XidML.XidMLFile.GetVersionInfo(nav.GetAttribute("Version", nav.NamespaceURI));
            IXidMLFile XidMLFile = new XidMLFile(mXidMLVersion);
            if (XidMLFile is IXVIVEL.XidML.XidMLFile file) {
                file.DocumentObject = xmlDocumentObject;
            }

            XmlElement element = xmlDocumentObject.DocumentElement;
            CurrentXidMLNavigator = element.CreateNavigator();
            CompileAndStoreXidMLXPaths(CurrentXidMLNavigator);
            CreateXidMLComponentLists(ref XidMLFile, ref CurrentXidMLNavigator);
            ProcessAuxiliaryFileList(XidMLFile, CurrentXidMLNavigator);
            return XidMLFile;
        }
        /// <summary>
        /// Gives the value of the Name attribute of the node, or an empty string when it has none.
        /// A null navigator throws XidMLProcessingException.
        /// </summary>
        protected string GetXidMLComponentName(XPathNavigator nodesNavigator) {
            string name = "";
            if (nodesNavigator == null) {
                throw new XidMLProcessingException("nodesNavigator");
            }
            //Get the current component's name
            XPathNavigator nameNavigator = nodesNavigator.SelectSingleNode("@Name");
            if (nameNavigator != null) {
                name = nameNavigator.Value;
            }
            return name;
        }
        internal static string GetRootElementName(XPathNavigator nodesNavigator) {
            return XMLHelper.GetRootElementName(nodesNavigator);
        }
        #endregion
        #region Private Helper Functions
        /// <summary>
        /// Component types whose XPath list is null or empty get no entry, so
        /// CreateXidMLComponentLists skips them. A type listed twice would make Add throw
        /// ArgumentException.
        /// </summary>
        void CompileAndStoreXidMLXPaths(XPathNavigator XidMLNavigator) {
            XidMLXPathDictionary.Clear();
            string[] componentTypes = ComponentInfo.GetComponentTypesList();
            if (componentTypes == null) {
                throw new ArgumentNullException();
            }
            foreach (string componentType in componentTypes) {
                string[] XPaths = ComponentInfo.GetComponentTypeXPath(componentType);
                if (XPaths != null && XPaths.Length > 0) {
                    XPathExpression[] XPathQuery = new XPathExpression[XPaths.Length];
                    for (int i = 0; i < XPaths.Length; i++) {
                        // Expressions are compiled against this document's navigator and cloned
                        // each time they are used in CreateComponentList.
                        XPathQuery[i] = XidMLNavigator.Compile(XPaths[i]);
                    }
                    XidMLXPathDictionary.Add(componentType, XPathQuery);
                }
            }
        }

        /// <summary>
        /// Retrieves an XPath Expression from a possible array of objects.
        /// </summary>
        /// <param name="queryName">The unique string identifier of an XPath Expression</param>
        /// <returns></returns>
        XPathExpression[] GetXidMLXPathExpression(string queryName) {
            // Throws KeyNotFoundException for a type with no entry. The shown caller only passes
            // keys taken from the dictionary itself.
            return XidMLXPathDictionary[queryName];
        }
        /// <summary>
        /// The string value of each matching node is taken as a file path. If it does not exist
        /// relative to the working directory, it is resolved against the directory of the current
        /// file's FileName, so "aux.xidml" under "C:\data\main.xidml" becomes "C:\data\aux.xidml".
        /// A file still missing throws FileNotFoundException quoting the path as written in the
        /// document.
        /// </summary>
        void ProcessAuxiliaryFileList(IXidMLFile currentXidMLFile, XPathNavigator xidMLFileNavigator) {
            if (xidMLFileNavigator == null) {
                throw new ArgumentNullException("xidMLFileNavigator");
            }
            string XPath = XidMLComponentInfo.GetAuxiliaryFileXPath();
            // Compiled with the stored navigator but run on the parameter; in both shown callers
            // these are the same navigator.
            AuxiliaryFileQuery = CurrentXidMLNavigator.Compile(XPath);
            XPathNodeIterator ni = xidMLFileNavigator.Select(AuxiliaryFileQuery);
            while (ni.MoveNext()) {
                string currentAuxiliaryFileName = ni.Current.Value;
                if (!File.Exists(currentAuxiliaryFileName)) {
                    string currentDir =
                        Path.GetDirectoryName(((XidMLFile) currentXidMLFile)?.FileName);
                    currentAuxiliaryFileName = Path.Combine(currentDir, currentAuxiliaryFileName);
                }
                FileInfo temp = new FileInfo(currentAuxiliaryFileName);
                if (!temp.Exists) {
                    throw new FileNotFoundException(
                        string.Format(CultureInfo.InvariantCulture,
                            "The file '{0}' could not be found", ni.Current.Value));
                }
                // A fresh reader reads the auxiliary file with its own query dictionary and
                // navigator, so this reader's state stays untouched while the loop goes on.
                XidMLFileReader fileReader =
                    new XidMLFileReader();
                IXidMLFile f = new XidMLFile();
                f.StoreParentXidMLFile(currentXidMLFile);
                f = fileReader.ReadFile(currentAuxiliaryFileName);
                ((XidMLFile) currentXidMLFile).ProcessAuxiliaryFile(currentAuxiliaryFileName);
            }
        }
        static void ValidationCallBack(object sender, ValidationEventArgs args) {
            if (args.Severity == XmlSeverityType.Warning) {
            } else {
            }
        }
        /// <summary>
        /// Builds the components for every component type that has compiled queries, in dictionary
        /// key order.
        /// </summary>
        void CreateXidMLComponentLists(ref IXidMLFile xidMLFile, ref XPathNavigator XidMLNavigator) {
            foreach (string ComponentType in XidMLXPathDictionary.Keys) {
                CreateComponentList(ComponentType, ref xidMLFile, ref XidMLNavigator);
            }
        }

        /// <summary>
        /// Runs each compiled query for the type and builds a component per matching node. Nodes
        /// rejected by the file are collected and deleted only after the loops, so the node
        /// iterators never walk a tree that is being changed.
        /// </summary>
        void CreateComponentList(string ComponentType, ref IXidMLFile xidMLFile, ref XPathNavigator XidMLNavigator) {
            #region Domain Checks
            if (xidMLFile == null) {
                throw new ArgumentNullException("xidMLFile");
            }
            #endregion
            XPathExpression[] XPathQuery = GetXidMLXPathExpression(ComponentType);
            List<XPathNavigator> groupsToBeDeleted = new List<XPathNavigator>();
            for (int i = 0; i < XPathQuery.Length; i++) {
                XPathExpression xpe = XPathQuery[i];
                // Each Select gets a clone of the compiled expression, so the stored expression is
                // not tied to one iteration.
                XPathNodeIterator ni = XidMLNavigator.Select(xpe.Clone());
                XidMLComponentFactory componentFactory = new XidMLComponentFactory(mXidMLVersion);
                foreach (XPathNavigator nodesNavigator in ni) {
                    string rootElementName = nodesNavigator.Name;
                    string componentName =
                        nodesNavigator.GetAttribute("Name", nodesNavigator.NamespaceURI);
                    // The navigator comes from an XmlDocument, so it exposes its XmlNode through
                    // IHasXmlNode; otherwise rootNode would be null.
                    XmlNode rootNode = (nodesNavigator as IHasXmlNode)?.GetNode();
                    // Special case for InstrumentSet nodes whose name already exists in the file.
                    // An existing Instrument with no ParentInstrument skips this node. An existing
                    // component that is not an Instrument, or that has a parent, is built again. A
                    // null lookup stops this query's remaining nodes, and processing moves on to
                    // the next query.
                    if (ComponentType.Equals("InstrumentSet")) {
                        if (xidMLFile.ComponentExists(componentName, "InstrumentSet")) {
                            IFtiComponent existingInstrument = xidMLFile.GetNamedInstrument(componentName);
                            if (existingInstrument != null) {
                                if (existingInstrument is Instrumentation.Instrument) {
                                    Instrumentation.IInstrument p = existingInstrument as Instrumentation.IInstrument;
                                    if (p.ParentInstrument == null) {
                                        continue;
                                    }
                                }
                            } else {
                                break;
                            }
                        }
                    }

                    IFtiComponent component = null;
                    componentFactory.CreateComponentObsolete5(rootElementName, ComponentType, rootNode, componentName,
                        ref component);
                    // A false result queues the node for deletion. If the file is not an
                    // XidMLFile, the result is null rather than false, so nothing is queued.
                    if (((XidMLFile) xidMLFile)?.ProcessExistingComponent(ComponentType, component) == false) {
                        groupsToBeDeleted.Add(nodesNavigator);
                    }
                }
            }
            foreach (XPathNavigator xp in groupsToBeDeleted) {
                // Deletes the node from the loaded XmlDocument, so later writes of this file leave
                // it out.
                xp.DeleteSelf();
            }
        }
        #endregion
    }
    public class XidMLFileWriter : IXidMLFileWriter {
        /// <summary>
        /// Passes the Uri's OriginalString on unchanged, so a relative Uri is saved relative to the
        /// working directory.
        /// </summary>
        public void WriteFile(IXidMLFile xidMLFile, System.Uri fileURL) {
            if (fileURL == null) {
                throw new ArgumentNullException("fileURL");
            }
            WriteFile(xidMLFile, fileURL.OriginalString);
        }
        /// <summary>
        /// Saves the main document first and its auxiliary files afterwards. The file must be an
        /// XidMLFile, or the cast throws InvalidCastException.
        /// </summary>
        public void WriteFile(IXidMLFile xidMLFile, string fileURL) {
            if (xidMLFile == null) {
                throw new ArgumentNullException("xidMLFile");
            }
            if (fileURL == null) {
                throw new ArgumentNullException("fileURL");
            }
            if(fileURL.Length == 0) {
                throw new InvalidFileNameException("No zero-length strings");
            }
            XmlDocument xmlDocument = ((XidMLFile)xidMLFile).DocumentObject;
            if(fileURL.Length > 0) {
                xmlDocument.Save(fileURL);
                SaveAuxiliaryFiles(xidMLFile);               
            } else {
                throw new InvalidFileNameException(string.Format(CultureInfo.InstalledUICulture, "No zero length strings"));
            }

        }
        /// <summary>
        /// Writes only the main document into the stream; its auxiliary files are not saved here.
        /// </summary>
        public void WriteStream(IXidMLFile xidMLFile, Stream stream) {
            if (xidMLFile == null) {
                throw new ArgumentNullException("xidMLFile");
            }
            if (stream == null) {
                throw new ArgumentNullException("memStream");
            }
            XmlDocument xmlDocument = ((XidMLFile)xidMLFile).DocumentObject;
            xmlDocument.Save(stream);
        }
        /// <summary>
        /// Each auxiliary file is written to its own FileName through WriteFile, which also saves
        /// that file's auxiliary files in turn. The first name that yields no file stops the loop,
        /// so the names after it are not saved. FileName must be an absolute path, because new Uri
        /// throws UriFormatException for a relative one.
        /// </summary>
        public void SaveAuxiliaryFiles(IXidMLFile xidMLFile) {
            IList<string> aNames = xidMLFile.AuxiliaryFileNames;
            IXidMLFileWriter xidMLWriter = new XidMLFileWriter();
            IXidMLFile xidMLAuxFile = null;
            foreach (string auxName in aNames) {
                xidMLFile.GetAuxiliaryFile(auxName, ref xidMLAuxFile);
                if (xidMLAuxFile != null) {
                    xidMLWriter.WriteFile(xidMLAuxFile, new System.Uri(((XidMLFile)xidMLAuxFile).FileName));
                } else {
                    break;
                }
            }
        }
        /// <summary>
        /// Saves back to the local path of the document's BaseURI. This needs a document loaded
        /// from a path or URL, because an empty BaseURI makes new Uri throw.
        /// </summary>
        public void WriteFile(IXidMLFile xidMLFile) {
            if (xidMLFile == null) {
                throw new ArgumentNullException("xidMLFile");
            }
            XmlDocument xmlDocument = ((XidMLFile)xidMLFile).DocumentObject;
            Uri fileURI = new Uri(xmlDocument.BaseURI);
            xmlDocument.Save(fileURI.LocalPath);
            SaveAuxiliaryFiles(xidMLFile);
        }
    }
    /// <summary>
    /// Wraps a group element whose content is held by one top-level subgroup. Groups and References
    /// delegate to it, and each change is followed by a call to the inherited Update.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    internal class XidMLGroup : FtiComponent, IXidMLGroup, IFtiComponent, IXidMLObject {
        /// <summary>
        /// Top-level subgroup. StoreRootNode must set it before any group or reference member is
        /// used, since they all dereference it.
        /// </summary>
        ISubGroup mSubGroup;
        #region Constructor
        public XidMLGroup(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(version) {
        }
        internal XidMLGroup(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version) {
        }
        internal XidMLGroup(XPathNavigator rootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootNavigator, version) {
        }
        #endregion
        [Obsolete("This method will eventually be phased out.  Please do not use")]
        public override void StoreRootNode(XmlNode rootNode) {
            base.StoreRootNode(rootNode);
            mSubGroup = new SubGroup(this);
            XPathNavigator nav = GetXPathNavigator();
            mSubGroup.StoreXPathNavigator(nav);
            GetGroupContent();
        }
        /// <summary>
        /// Reads content only when the element has at least one child. It moves to the first child
        /// for ReadSubGroup and then back to the parent, so the navigator ends on the group element
        /// again.
        /// </summary>
        void GetGroupContent() {
            XPathNavigator xpn = GetXPathNavigator();
            XPathNodeIterator ni = xpn.Select("./*");
            if (ni.Count > 0) {
                xpn.MoveToFirstChild();
                mSubGroup = new SubGroup(this);
                mSubGroup.ReadSubGroup(xpn);
                xpn.MoveToParent();
            }
        }
        /// <summary>
        /// Deep-clones the root node and then strips all its children, so the factory builds a
        /// component from the bare element with its attributes only.
        /// </summary>
        public IFtiComponent ShallowClone() {
            IFtiComponent component = null;
            XidMLGroup newGroup = new XidMLGroup(XidMLConstants.ComponentGroupTypeToComponentType(XidMLComponentInfo.GetComponentTypeForComponent(this)), GetName());
            XPathNavigator current = GetXPathNavigator();
    
            component = new FtiComponent();
            XmlNode node = GetRootNode().Clone();
            XPathNavigator nav = node.CreateNavigator();
            XPathNodeIterator ni = nav.Select(".");
            if (ni.MoveNext()) {
                string rootElementName = ni.Current.Name;
                XidMLComponentFactory xidmlFactory = new XidMLComponentFactory();
                // Children are removed from the last index down, so removing one does not shift
                // the indexes still to be visited.
                for (int i = node.ChildNodes.Count - 1; i >= 0; i--) {
                    XmlNode childNode = node.ChildNodes[i];
                    node.RemoveChild(childNode);
                }
                xidmlFactory.CreateComponentObsolete5(rootElementName, XidMLComponentInfo.GetComponentTypeForComponent(this), node, GetName(), ref component);
            }
            return component;
        }
        /// <summary>
        /// Unlike ShallowClone, keeps the whole cloned subtree, because XmlNode.Clone copies
        /// deeply. The factory then builds the new component from that copy.
        /// </summary>
        public override IFtiComponent Clone() {
            IFtiComponent component = null;
            XidMLGroup thisGroup = this;
            XidMLGroup newGroup = new XidMLGroup(XidMLConstants.ComponentGroupTypeToComponentType(XidMLComponentInfo.GetComponentTypeForComponent(this)), GetName());
            XPathNavigator current = GetXPathNavigator();
            foreach (ISubGroup sg in Groups) {
                ISubGroup newSubGroup = sg.Clone() as ISubGroup;
                newGroup.Groups.Add(sg.Name, newSubGroup);
            }
            foreach (string reference in References) {
                newGroup.References.Add(reference);
            }
            component = new FtiComponent();
            XmlNode node = GetRootNode().Clone();
            XPathNavigator nav = node.CreateNavigator();
            XPathNodeIterator ni = nav.Select(".");
            if(ni.MoveNext()) {
                string rootElementName = ni.Current.Name;
                XidMLComponentFactory xidmlFactory = new XidMLComponentFactory();
                xidmlFactory.CreateComponentObsolete5(rootElementName, XidMLComponentInfo.GetComponentTypeForComponent(this), node, GetName(), ref component);
            } else {
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture,"Error processing XML"));
            }
            return component;
        }
        #region Implementation of IActXidMLGroup
        public bool TryRenameSubGroup(string OldName, string NewName) {
            return Groups.TryRenameItem(OldName, NewName);
        }
        public bool TryRenameReference(string OldName, string NewName) {
            return References.TryRenameItem(OldName, NewName);
        }
        public void RenameSubGroup(string OldName, string NewName) {
            Groups.RenameItem(OldName, NewName);
        }
        public void RenameReference(string OldName, string NewName) {
            References.RenameItem(OldName, NewName);
        }
        /// <summary>
        /// Adds the new subgroup directly under the top-level subgroup.
        /// </summary>
        public ISubGroup AddNewGroup(string SubGroupName, bool generateUniqueNames, OnRenamedComponentsEvent handler) {
            return AddNewGroup(mSubGroup, SubGroupName, generateUniqueNames, handler);
        }
        public ISubGroup AddNewGroup(string SubGroupName, bool generateUniqueNames) {
            return AddNewGroup(mSubGroup, SubGroupName, generateUniqueNames, null);
        }
        /// <summary>
        /// Any exception raised while adding gives null instead of being thrown.
        /// </summary>
        public ISubGroup TryAddNewGroup(string SubGroupName, bool generateUniqueNames, OnRenamedComponentsEvent handler) {
            ISubGroup newGroup = null;
            try {
                newGroup = AddNewGroup(mSubGroup, SubGroupName, generateUniqueNames, handler);
            } catch (Exception e) {
            }
            return newGroup;
        }
        public ISubGroup TryAddNewGroup(string SubGroupName, bool generateUniqueNames) {
            ISubGroup newGroup = null;
            try {
                newGroup = AddNewGroup(mSubGroup, SubGroupName, generateUniqueNames, null);
            } catch (Exception e) {
            }
            return newGroup;
        }
        /// <summary>
        /// Adds a new subgroup to a given subgroup
        /// </summary>
        /// <param name="Group">The parent subgroup to which the new subgroup will be added</param>
        /// <param name="SubGroupName">The name of the subgroup</param>
        /// <param name="GenerateUniqueNames"></param>
        /// <returns>The subgroup that was added</returns>
        public ISubGroup AddNewGroup(ISubGroup Group, string SubGroupName, bool GenerateUniqueNames) {
            return AddNewGroup(Group, SubGroupName, GenerateUniqueNames, null);
        }
        /// <summary>
        /// Adds a named subgroup under the given one. A clashing name either throws
        /// DuplicateComponentNameException or, when generateUniqueNames is set, is replaced by a
        /// suffixed name such as "Pump_1". The new subgroup is then bound to its XML element, the
        /// group is updated, and the parent navigator is restored.
        /// </summary>
        public ISubGroup AddNewGroup(ISubGroup group,
                                                string subGroupName, bool generateUniqueNames,
                                                OnRenamedComponentsEvent renameEvent) {
            #region Domain Checks
            if (group == null) {
                throw new ArgumentNullException("group");
            }
            if (subGroupName == null) {
                throw new ArgumentNullException("subGroupName");
            }
            #endregion
            XPathNavigator nav = group.GetXPathNavigator();
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(nav);
            if (group.Groups.ContainsKey(subGroupName)) {
                // Duplicate name
                if (!generateUniqueNames) {
                    throw new DuplicateComponentNameException(string.Format(CultureInfo.InstalledUICulture, subGroupName));
                }
                string oldName = subGroupName;
                string newName = XidMLHelper.GenerateUniqueGroupName(group.Groups, oldName);
                subGroupName = newName;
                // The rename map is filled, passed to renameEvent and then cleared, so each event
                // reports only this single rename.
                group.RenamedSubGroups.Add(oldName, newName);
                if (renameEvent != null) {
                    if (group.RenamedSubGroups.Count > 0) {
                        renameEvent(group.RenamedSubGroups);
                    }
                }
                group.RenamedSubGroups.Clear();
            }
            ISubGroup childSubGroup = new SubGroup(this, subGroupName);
            group.AddNewGroup(childSubGroup);
            // Finds the Group child element that group.AddNewGroup wrote, by its Name.
            // ToXPathLiteral keeps names containing quotes from breaking the query.
            XPathNavigator subGroupNav = nav.SelectSingleNode("./Group[@Name=" + ToXPathLiteral(subGroupName) + "]");
            if (subGroupNav == null) {
                throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture, "./Group[@Name='" + subGroupName + "']"));
            }
            childSubGroup.StoreXPathNavigator(subGroupNav);
            Update();
            // Returns the parent navigator to the state saved before the change.
            navigatorHelper.ResetState(nav);
            return childSubGroup;
        }
        /// <summary>
        /// XPath 1.0 string literals cannot escape quotes, so the function picks whichever quote
        /// the value lacks and falls back to concat. The value It's "x" becomes concat('It', "'",
        /// 's "x"').
        /// </summary>
        static string ToXPathLiteral(string value) {
            if (!value.Contains("'")) {
                return "'" + value + "'";
            }
            if (!value.Contains("\"")) {
                return "\"" + value + "\"";
            }
            return "concat('" + value.Replace("'", "', \"'\", '") + "')";
        }
        public ISubGroup TryAddNewGroup(ISubGroup subGroup, string SubGroupName, bool GenerateUniqueNames) {
            ISubGroup newGroup = null;
            try {
                newGroup = AddNewGroup(subGroup, SubGroupName, GenerateUniqueNames);
            } catch (Exception e) {
            }
            return newGroup;
        }
        /// <summary>
        /// Any exception raised while removing gives false instead of being thrown.
        /// </summary>
        public bool TryRemoveGroup(ISubGroup group, string SubGroupName) {
            bool OK = true;
            try {
                RemoveGroup(group, SubGroupName);
            } catch (Exception e) {
                OK = false;
            }
            return OK;
        }
        public void RemoveGroup(ISubGroup group, string SubGroupName) {
            group.RemoveGroup(SubGroupName);
            Update();
        }
        public bool TryRemoveGroup(string SubGroupName) {
            bool OK = true;
            try {
                RemoveGroup(SubGroupName);
            } catch (Exception e) {
                OK = false;
            }
            return OK;
        }
        /// <summary>
        /// Removes the subgroup from the top-level subgroup; Update runs once inside the overload
        /// and once more here.
        /// </summary>
        public void RemoveGroup(string subGroupName) {
            RemoveGroup(mSubGroup, subGroupName);
            Update();
        }
        /// <summary>
        /// Adds a new reference to the Group.
        /// </summary>
        /// <param name="Reference">The reference to add.</param>
        /// <returns>true if the new reference is added, false otherwise.</returns>
        public bool TryAddReference(string Reference) {
            // Any exception, including a null top-level subgroup, gives false.
            bool OK = true;
            try {
                AddReference(Reference);
            } catch (Exception e) {
                OK = false;
            }
            return OK;
        }
        /// <summary>
        /// Adds the reference to the top-level subgroup, then updates the group.
        /// </summary>
        public void AddReference(string Reference) {
            mSubGroup.AddNewReference(Reference);
            Update();
        }
        /// <summary>
        /// Adds a new reference to the subGroup.
        /// </summary>
        /// <param name="subGroup">The subgroup to add a new reference to.</param>
        /// <param name="Reference">The reference to add.</param>
        /// <returns>true if the new reference is added, false otherwise.</returns>
        public bool TryAddReference(ISubGroup subGroup, string Reference) {
            bool OK = true;
            try {
                AddReference(subGroup, Reference);
            } catch (Exception e) {
                OK = false;
            }
            return OK;
        }
        /// <summary>
        /// Adds the reference to the given subgroup, then updates the owning group.
        /// </summary>
        public void AddReference(ISubGroup subGroup, string Reference) {
            subGroup.AddNewReference(Reference);
            Update();
        }
        public bool TryRemoveReference(string Reference) {
            bool OK = true;
            try {
                RemoveReference(Reference);
            } catch (Exception e) {
                OK = false;
            }
            return OK;
        }
        public void RemoveReference(string Reference) {
            mSubGroup.RemoveReference(Reference);
            Update();
        }
        public bool TryRemoveReference(ISubGroup subGroup, string Reference) {
            bool OK = true;
            try {
                RemoveReference(subGroup, Reference);
            } catch (Exception e) {
                OK = false;
            }
            return OK;
        }
        public void RemoveReference(ISubGroup subGroup, string Reference) {
            subGroup.RemoveReference(Reference);
            Update();
        }
        /// <summary>
        /// Reads Groups through the IGroupList indexer, so any failure for a missing name comes
        /// from that list; TryGetGroup turns every exception into null.
        /// </summary>
        public ISubGroup GetGroup(string GroupName) {
            ISubGroup returnedGroup = Groups[GroupName];
            return returnedGroup;
        }
        public ISubGroup TryGetGroup(string GroupName) {
            ISubGroup ret = null;
            try {
                ret = GetGroup(GroupName);
            } catch (Exception e) {
            }
            return ret;
        }
        public ISubGroup GetGroup(ISubGroup subGroup, string GroupName) {
            ISubGroup returnedGroup = subGroup.Groups[GroupName];
            return returnedGroup;
        }
        public ISubGroup TryGetGroup(ISubGroup subGroup, string GroupName) {
            ISubGroup ret = null;
            try {
                ret = GetGroup(subGroup, GroupName);
            } catch (Exception e) {
            }
            return ret;
        }
        /// <summary>
        /// Any exception, such as one from a missing top-level subgroup, gives false.
        /// </summary>
        public bool ReferenceExists(string s) {
            bool Exists = false;
            try {
                Exists = ReferenceExists(mSubGroup, s);
            } catch (Exception) {
            }
            return Exists;
        }
        /// <summary>
        /// A null SubGroup or a failing Contains gives false rather than an exception.
        /// </summary>
        public bool ReferenceExists(ISubGroup SubGroup, string s) {
            bool Exists = false;
            try {
                Exists = SubGroup.References.Contains(s);
            } catch (Exception) {
            }
            return Exists;
        }
        /// <summary>
        /// Both properties read the live lists of the top-level subgroup, so changing them changes
        /// the group itself.
        /// </summary>
        public IGroupList Groups { get { return mSubGroup.Groups; } }
        public IReferenceList References { get { return mSubGroup.References; } }
        #endregion
    }
    [Serializable]
    public class XidMLHelper {
        /// <summary>
        /// Always adds a suffix, even when duplicateName itself is free, counting up from _1 until
        /// ComponentExists says the name is unused. With "Pump" and "Pump_1" taken, the result is
        /// "Pump_2".
        /// </summary>
        public static string GenerateUniqueComponentName(IXidMLFile xidMLFile,
                                                         string ComponentType, string duplicateName) {
            int rc = 1;
            string candidateName = duplicateName;
            do {
                candidateName = duplicateName + "_" + rc;
                rc++;
            } while (xidMLFile.ComponentExists(candidateName, ComponentType));
            return candidateName;
        }
        /// <summary>
        /// Same counting as GenerateUniqueComponentName, but it checks the keys of the group list.
        /// With "G" and "G_1" present, it returns "G_2".
        /// </summary>
        public static string GenerateUniqueGroupName(IGroupList theGroupList,
                                                     string duplicateName) {
            int rc = 1;
            string candidateName = duplicateName;
            do {
                candidateName = duplicateName + "_" + rc;
                rc++;
            } while (theGroupList.ContainsKey(candidateName));
            return candidateName;
        }
        /// <summary>
        /// Tries the component's XPaths in order and keeps the first node found. If none match,
        /// componentRootNode ends null. If the document is null or no XPaths are known, the value
        /// passed in is left unchanged.
        /// </summary>
        public static void GetComponentRootNode(IXidMLFile xidMLFile, IFtiComponent component, ref XmlNode componentRootNode) {
            XmlDocument doc = ((XidMLFile)xidMLFile).DocumentObject;
            if (doc != null) {
                string[] xPaths = null;
                if(XidMLComponentInfo.GetXPathForComponent(component, out xPaths)) {
                    for(int i = 0; i < xPaths.Length; i++) {
                       componentRootNode = doc.SelectSingleNode(xPaths[i]);
                        //If there exists a node that matches the xpath
                        if(componentRootNode != null) {
                            break;
                        }
                    }
                }               
            }
        }
        /// <summary>
        /// True only when the current node's LocalName is InstrumentSet or SubLocation.
        /// </summary>
        static bool IsInstrumentParent(XPathNodeIterator ni) {
            if (ni.Current.LocalName == "InstrumentSet"
                                                    || ni.Current.LocalName == "SubLocation") {
                return true;
            } else {
                return false;
            }
        }
   
        /// <summary>
        /// The file must be an XidMLFile, or the cast throws InvalidCastException.
        /// </summary>
        public static XPathNavigator GetRootNavigator(IXidMLFile file) {
            #region Domain checks
            if (file == null) {
                throw new ArgumentNullException("file");
            }
            #endregion
           XPathNavigator xidMLNavigator = ((XidMLFile)file).XPathNavigator;
           return xidMLNavigator;
        }
    }
    [Serializable]
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    internal class XidmlModeValuePair<T> : IModeValuePair<T> {
        protected readonly System.Func<string, T> _toType;
        protected internal readonly IXidMLNode Node;
        protected readonly Func<T, string> _toString;
        
        internal XidmlModeValuePair(IXidMLNode node, Func<string,T> toType, Func<T,string> toString) {
            _toType = toType;
            Node = node;
            _toString = toString;
        }
        public virtual string Mode {
            get {
                // A node without a Mode attribute reads as "0".
                return !Node.AttributeExists("Mode") ? "0" : Node.GetAttributeValue("Mode");
            }
            set {
                // A null or empty value is ignored, so this setter can neither remove nor blank
                // the attribute. Otherwise an existing attribute is updated and a missing one is
                // added.
                if (!string.IsNullOrEmpty(value)) {
                    if (Node.AttributeExists("Mode")) {
                        Node.SetAttributeValue("Mode", value);
                    } else {
                        Node.AddAttribute("Mode", value);
                    }
                }
            }
        }

        public T Value {
            // Converts the node's text on every read. For a pair built with int.Parse, text "12"
            // gives 12, and any parse exception reaches the caller.
            get { return _toType(Node.Value); }
            set {
                Node.Value = _toString(value);
            }
        }
    }
}
