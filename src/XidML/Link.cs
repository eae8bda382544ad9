using IXVIVEL.Localization;
using IXVIVEL.XidML.Builder;
using IXVIVEL.XidML.Descriptors.Builder;
using IXVIVEL.XidML.Instrumentation;
using IXVIVEL.XidML.Links;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.XPath;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Implementation of a Link
    /// </summary>
    internal class Link : FtiComponent, ILink
    {
        internal Instrument.LinkUpdateDelegate mLinkUpdateDelegate = null;
        protected IDictionary<string, Type> mSettingTypes = new Dictionary<string, Type>();



        /// <summary>
        /// Construct a Link instance supporting supported XidML language version
        /// </summary>
        public Link()
            : base(SupportedXidMLVersions.V3_0_0)
        {
            // ensure we have a basic XML tree
            IXidMLNode rootNode = GetRootXidMLNode();
            rootNode.AppendXMLTree("<Type/>");
        }
        /// <summary>
        /// Construct a Link instance based on an XML string.
        /// </summary>
        /// <remarks>
        /// the XML is assumed to be structured in accordance with -
        /// http://www.ni.com/S1000D/2.3/xml_schema_flat/fti.xsd
        /// </remarks>
        /// <param name="xml"></param>
        public Link(String xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(xml, version)
        {
        }

        /// <summary>
        /// Construct a Link instance based on an XPath Navigator.
        /// </summary>
        /// <remarks>
        /// the XML is assumed to be structured in accordance with -
        /// http://www.ni.com/S1000D/2.3/xml_schema_flat/fti.xsd
        /// </remarks>
        /// <param name="rootNavigator"></param>
        internal Link(XPathNavigator rootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootNavigator, version)
        {
        }
        /// <summary>
        /// Construct a Link instance supporting a supplied XidML langugage version
        /// </summary>
        /// <param name="rootElementName">base empty XML element. should be taken from the component XML schema</param>
        /// <param name="componentName">the name of the component. if null or empty a GUID is created at this point</param>
        /// <param name="version">the version of XidML being used</param>
        internal Link(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {
            // ensure we have a basic XML tree
            IXidMLNode rootNode = GetRootXidMLNode();
            rootNode.AppendXMLTree("<Type/>");
        }
        /// <summary>
        /// Returns/sets the type of the Link.
        /// </summary>
        public string Type
        {
            get
            {
                return GetDataLinkType();
            }
            set
            {
                SetDataLinkType(value);
            }
        }

        /// <summary>
        /// Returns the packages on this link that have 'Root Node' matching the specified mode. if no mode is 
        /// specified all packages are retruned.
        /// </summary>
        public IPackagesCollection Packages { get { return GetPackages(""); } }

        /// <summary>
        /// Returns a list of the modes used on the link
        /// </summary>
        public IList<string> ModesUsed { get { return GetModesUsed(); } }

        /// <summary>
        /// Used to return the modes being used in the XML Packages objects
        /// </summary>
        /// <returns>distinct list of strings with the modes being used in the XML Packages objects</returns>
        private IList<string> GetModesUsed()
        {
            Dictionary<string, string> usedModesCollection = new Dictionary<string, string>();
            XPathNavigator navigator = GetXPathNavigator();

            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(navigator);

            string xpath = String.Format(@"./Packages/@Mode");
            XPathNodeIterator iter = navigator.Select(xpath);
            while (iter.MoveNext())
            {
                if (iter.Current != null && !string.IsNullOrEmpty(iter.Current.Value))
                {
                    if (!usedModesCollection.ContainsKey(iter.Current.Value))
                    {
                        usedModesCollection.Add(iter.Current.Value, iter.Current.Value);
                    }
                }
            }

            helper.ResetState(navigator);

            return new List<string>(usedModesCollection.Keys);
        }

        /// <summary>
        /// Well this is a pig...
        /// 
        /// This method will return an IPackageDetailsCollection object that essentially links
        /// all package and packageReference element on the link - with the package level representation.
        /// It also supplies additional information about the packages on the link. Such as the mode used in the
        /// xml element. The toot element of the package or packageReference on the Link may or may not
        /// match the Content element of the package that exits within the FTIFile Package collection.
        /// </summary>
        /// <param name="mode">"" should be the prefered argument to retrieve links without using manner</param>
        /// <returns>an IPackageDetailsCollection</returns>
        public IPackageDetailsCollection GetPackageDetails(string mode)
        {
            // Versions V3_0_0 and V3_0_1 are rejected before any XML is read, so callers on those
            // versions get no partial result.
            if (IsMethodIsSupportedInThisVersion(this.mXidMLVersion) == false)
            {
                throw new IncompatibleXidMLVersionException(String.Format(CultureInfo.InvariantCulture, "The method 'GetPackageDetails(string mode)' was only introduced in XidML-3.1.0"));
            }
            PackageDetailsCollection resultCollection = new PackageDetailsCollection();
            XPathNavigator navigator = GetXPathNavigator();

            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(navigator);

            // With a mode, only the Packages group carrying that exact Mode is read; with null or
            // "", only groups without a Mode attribute are read. Unlike GetPackageSequence, an
            // empty mode does not mean "all groups".
            string xpath = String.Format(@"./Packages");
            if (!string.IsNullOrEmpty(mode))
            {
                xpath += String.Format(@"[@Mode='{0}']", mode);
            }
            else
            {
                xpath += String.Format(@"[not(@Mode)]", mode);
            }

            xpath += @"/*";
            XPathNodeIterator iter = navigator.Select(xpath);
            while (iter.MoveNext())
            {
                // A fresh details object per child element; Mode stays unset for the unmoded
                // groups.
                PackageDetails packageDeatils = new PackageDetails();
                if(!string.IsNullOrEmpty(mode))
                {
                    packageDeatils.Mode = mode;
                }

                string packageName = "";
                // A PackageReference child names its package by its text content; any other child
                // is an embedded package named by its Name attribute.
                if (iter.Current.LocalName == "PackageReference")
                {
                    packageDeatils.IsPackageReference = true;
                    packageName = iter.Current.Value;
                }
                else if (string.IsNullOrEmpty(iter.Current.GetAttribute("Name", iter.Current.NamespaceURI)) == false)
                {
                    packageDeatils.IsPackageReference = false;
                    packageName = iter.Current.GetAttribute("Name", iter.Current.NamespaceURI);
                }
                else
                {
                    // its a PackageReference with in-line content
                    continue;
                }

                // Children whose name resolves to "" are skipped and never reach the result
                // collection.
                if (string.IsNullOrEmpty(packageName) == false)
                {
                    packageDeatils.PackageName = packageName;

                    // Without a parent file the details carry only the name and reference flag;
                    // Package stays null.
                    if (ParentXidMLFile != null)
                    {
                        if (this.ParentXidMLFile.PackageExists(packageName))
                        {
                            IFtiComponent iPackage = this.ParentXidMLFile.GetNamedPackage(packageName);
                            DoPackageHousekeeping(iPackage as IPackage);
                            packageDeatils.Package = iPackage as IPackage;
                        }
                    }

                    // The result is keyed by package name, so a duplicate name within the selected
                    // group depends on how PackageDetailsCollection handles repeated keys.
                    resultCollection.Add(packageName, packageDeatils);
                }
            }
            helper.ResetState(navigator);
            return resultCollection;
        }


        /// <summary>
        /// Returns the package references on the link
        /// </summary>
        public IPackageReferenceCollection PackageReferences { get { return GetPackageReferences(""); } }


        /// <summary>
        /// Returns the package references on the link for the supplied mode.
        /// </summary>
        /// <param name="mode">"" should be the prefered argument to retrieve links without using manner</param>
        public IPackageReferenceCollection GetPackageReferences(string mode = "")
        {
            // Only the moded form is version-gated; an empty mode works on every version, which
            // keeps the PackageReferences property usable on V3_0_0 and V3_0_1.
            if (string.IsNullOrEmpty(mode) == false && IsMethodIsSupportedInThisVersion(this.mXidMLVersion) == false)
            {
                throw new IncompatibleXidMLVersionException(String.Format(CultureInfo.InvariantCulture, "The method 'GetPackageReferences(string mode)' was only introduced in XidML-3.1.0"));
            }
            PackageReferenceCollection references = new PackageReferenceCollection();
            string xpath = @"./Packages";
            // An empty mode adds no predicate, so references from every Packages group, moded or
            // not, are returned.
            if (!string.IsNullOrEmpty(mode))
            {
                xpath += String.Format(@"[@Mode = '{0}']", mode);
            }
            xpath += @"/PackageReference";
            XPathNodeIterator iter = Navigator.Select(xpath);
            while(iter.MoveNext())
            {
                // Empty PackageReference elements are skipped because they have no name to key on.
                if (string.IsNullOrEmpty(iter.Current.Value) == false)
                {
                    IPackageReference reference = new PackageReference(iter.Current);
                    // A name referenced in several modes appears once; the first occurrence in
                    // document order wins.
                    if (!references.HasItem(reference.Name))
                    {
                        references.Add(reference.Name, reference);

                        // Housekeeping runs only for references actually added, so discarded
                        // duplicates never get this link as their parent.
                        DoPackageReferenceHousekeeping(reference);
                    }
                }
            }
            return references;
        }

        /// <summary>
        /// Returns the details of the sequenced packages (package and packageReference) on this link
        /// </summary>
        public IPackageSequence PackageSequence { get { return GetSequences(); } }


        /// <summary>
        /// Returns the details of the packages (package and packageReference) on this link that
        /// match the suppled Mode, sorted in package reference mode - name order
        /// </summary>
        public IModeAwarePackageSequence GetPackageSequence(string mode)
        {
            // Gated for every call, even with an empty mode, so the PackageSequence property path
            // (GetSequences) is the only sequence read available on V3_0_0 and V3_0_1.
            if(IsMethodIsSupportedInThisVersion(this.mXidMLVersion) == false)
            {
                throw new IncompatibleXidMLVersionException(String.Format(CultureInfo.InvariantCulture, "The method 'GetPackageSequence(string mode)' was only introduced in XidML-3.1.0"));
            }
            ModeAwarePackageSequence resultCollection = new ModeAwarePackageSequence();
            IDictionary<string, string> resultItems = new Dictionary<string, string>();

            XPathNavigator navigator = GetXPathNavigator();

            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(navigator);

            // An empty mode adds no predicate here, so children of all Packages groups are
            // visited.
            string xpath = String.Format(@"./Packages");
            if (!string.IsNullOrEmpty(mode))
            {
                xpath += String.Format(@"[@Mode='{0}']", mode);
            }
            xpath += @"/*";
            XPathNodeIterator iter = navigator.Select(xpath);
            while (iter.MoveNext())
            {
                // A new list per child so each sequence item owns its own mode list.
                IList<string> modes = new List<string>();
                                
                string packageName = "";
                // Same naming rule as GetPackageDetails: reference text content, otherwise the
                // Name attribute of an embedded package.
                if (iter.Current.LocalName == "PackageReference")
                {
                    packageName = iter.Current.Value;
                }
                else if (string.IsNullOrEmpty(iter.Current.GetAttribute("Name", iter.Current.NamespaceURI)) == false)
                {
                    packageName = iter.Current.GetAttribute("Name", iter.Current.NamespaceURI);
                }
                else
                {
                    // its a PackageReference with in-line content
                    continue;
                }

                if (string.IsNullOrEmpty(packageName) == false)
                {
                    // With no mode filter the item's modes are looked up across the link; with a
                    // filter the item carries just that one mode.
                    if (String.IsNullOrEmpty(mode))
                    {
                        modes = this.GetPackageModes(packageName);
                    }
                    else
                    {
                        modes.Add(mode);
                    }
                    // The key gets a suffix when the package appears in more than one mode.
                    // Example: "P1" found in modes "A" and "B" gives the key "P1_WithModes"; a
                    // single mode gives "P1".
                    string seqItemKey = this.GetProcessedSequenceItemKey(packageName, modes.Count > 1);

                    // prevent duplication of sequence items
                    if (resultItems.ContainsKey(seqItemKey) == false)
                    {

                        IPackage package = null;
                        // Without a parent file or a matching package the item is still added,
                        // with no Package and no Offset.
                        if (ParentXidMLFile != null)
                        {
                            if (this.ParentXidMLFile.PackageExists(packageName))
                            {
                                package = this.ParentXidMLFile.GetNamedPackage(packageName);
                            }
                        }

                        PackageSequenceItem sequenceItem = new PackageSequenceItem();

                        if (package != null)
                        {
                            DoPackageHousekeeping(package);
                            sequenceItem.Package = package;
                            // The offset is read from the package itself, so every mode sharing a
                            // package name reports the same offset.
                            sequenceItem.Offset = package.Sequencing.Offset;
                        }
                        // Modes are stored even when no package was resolved.
                        sequenceItem.storeModeList(modes);
                        resultItems.Add(seqItemKey, packageName);
                        resultCollection.Add(sequenceItem);
                    }
                    
                }
            }
            helper.ResetState(navigator);

            return resultCollection;
        }
        
        /// <summary>
        /// Builds the de-duplication key for GetPackageSequence; the suffix marks a multi-mode
        /// entry so it keys differently from a single-mode one.
        /// </summary>
        private string GetProcessedSequenceItemKey(string PackageName, bool containsModes)
        {
            string SequenceItemResult;
            if (containsModes){
                SequenceItemResult = PackageName + "_WithModes";
            } else {
                SequenceItemResult = PackageName;
            }
            return SequenceItemResult;
        }


        /// <summary>
        /// This will return the modes for a package.  Packages with the same name
        /// can be used in different modes on links. 
        /// </summary>
        /// <param name="packageName">The name of the package reference</param>
        /// <returns>A list of the modes used by the package on the link</returns>
        private IList<string> GetPackageModes(string packageName)
        {
            IList<string> packageModeList = new List<string>();

            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            // The shared Navigator is saved and restored so the selection here does not disturb
            // its position for the caller.
            helper.SaveState(this.Navigator);

            string xpath = string.Format("./Packages[@Mode and PackageReference='{0}']/@Mode", packageName);
            XPathNodeIterator iter = this.Navigator.Select(xpath);
            while (iter.MoveNext())
            {
                // Empty values are skipped so the list holds only non-empty entries.
                if (string.IsNullOrEmpty(iter.Current.Value) == false)
                {
                    // Each match is the Mode attribute of a Packages element, so the value
                    // added is the mode name.
                    packageModeList.Add(iter.Current.Value);
                }
            }
            helper.ResetState(this.Navigator);

            return packageModeList;
        }

        /// <summary>
        /// Short hand way of creating a SequenceNumberOffset object
        /// </summary>
        /// <param name="value">the offset to use</param>
        /// <returns>ISequenceNumberOffset instance</returns>
        public ISequenceNumberOffset CreateSequenceNumberOffset(int value)
        {
            // Thin factory so callers can build an offset without knowing the concrete class.
            return new SequenceNumberOffset(value);
        }


        /// <summary>
        /// Short hand way of creating a MicrosecondOffset object
        /// </summary>
        /// <param name="value">the offset to use</param>
        /// <returns>IMicroSecondOffset instance</returns>
        public IMicroSecondOffset CreateMicrosecondOffset(double value)
        {
            // Thin factory; the value is passed through unchanged as a double.
            return new MicroSecondOffset(value);
        }

        /// <summary>
        /// Indicates whether the Link is enabled or not. This should not be used. It's only
        /// here for convenience. We return true for the sake of compatilbility
        /// </summary>
        public override bool Enabled
        {
            // Always true; the setter discards its value, so enabling or disabling a link has no
            // effect on the XML.
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// Performs a shallow copy of this Link only. To be used to create an empty copy so that
        /// custom XML can be added without being to intrused by the existing actual tree of XML
        /// info.
        /// </summary>
        /// <returns>an IFtiComponent instance</returns>
        public override IFtiComponent ShallowClone()
        {
            // Stays null when the component has no navigator, and null is then returned.
            IFtiComponent clonedLink = null;

            XPathNavigator originalNavigator = this.GetXPathNavigator();
            if (originalNavigator != null)
            {
                XMLNavigatorHelper helper = new XMLNavigatorHelper();
                helper.SaveState(originalNavigator);

                clonedLink = null;

                XmlNode originalNode = GetRootNode();
                // The copy is detached from the live document, so the deletions below do not touch
                // this link.
                XmlNode node = originalNode.Clone();
                XPathNavigator clonedNavigator = node.CreateNavigator();

                // Only the first Packages element found anywhere below the root is removed; a link
                // with several mode groups keeps the remaining groups in the clone.
                XPathNavigator packages = clonedNavigator.SelectSingleNode(@".//Packages");
                if (packages != null)
                {
                    packages.DeleteSelf();
                }

                // The clone keeps this link's XidML version so version-gated methods behave the
                // same on it.
                clonedLink = new Link(clonedNavigator, this.XidMLVersion);
                clonedLink.StoreXPathNavigator(clonedNavigator);
                // Name is copied explicitly after construction, taking this link's current Name.
                clonedLink.Name = Name;

                // Restoring state afterwards leaves this link's navigator where the caller had it.
                helper.ResetState(originalNavigator);
            }
            return clonedLink;
        }

        /// <summary>
        /// This method will add a package reference in the link, with the Package supplied. If the 'package' is Sequenced 
        /// then a default instance of a SequenceNumberOffset is used to represent the sequencing.
        ///
        /// Slighlty more complex behaviour, if the package is already referenced in the XML then this method will
        /// search for an existing time based sequenceing instance re-use it. Otherwise it will create one.
        /// </summary>
        /// <param name="package">the package that is referenced on the link</param>
        /// <exception cref="PackageReferenceAlreadyExistsException">if the package reference already exists OR the package itself already exists (use different method for updating)</exception>
        /// <exception cref="System.ArgumentNullException">if the 'package' parameter is null</exception>
        public void AddPackageReference(IPackage package)
        {
            // Checked before package.Name is read, so a null package raises ArgumentNullException
            // rather than NullReferenceException.
            if (package == null)
            {
                throw new ArgumentNullException("package");
            }

            // Both duplicate checks look only at the unmoded group; a same-named entry under a
            // Mode does not block this add.
            if (GetPackageReferenceNodeUsingName(package.Name) != null)
            {
                throw new PackageReferenceAlreadyExistsException(String.Format(CultureInfo.InvariantCulture, "A package with the name '{0}' is already referenced", package.Name));
            }

            // An embedded package of the same name in the unmoded group also blocks adding a
            // reference to it.
            if (PackageInstanceExists(package.Name))
            {
                throw new PackageAlreadyReferencedException(String.Format(CultureInfo.InvariantCulture, "A package with the name '{0}' already exists", package.Name));
            }

            // The reference always goes into the unmoded group, created if absent.
            IXidMLNode packagesNode = GetOrCreatePackagesNode("");
            // Unlike the offset overloads, this one does not touch the package's sequencing.
            packagesNode.AppendChild("PackageReference", package.Name);

            Update();
        }


        /// <summary>
        /// This method will add a package reference in the link, with the Package and <i>Offset</i> supplied.
        /// </summary>
        /// <param name="package">the package that is referenced on the link</param>
        /// <param name="offset">the requested offset from the start of the step</param>
        /// <exception cref="PackageReferenceAlreadyExistsException">if the package reference already exists OR the package itself already exists (use different method for updating)</exception>
        /// <exception cref="System.ArgumentNullException">if the 'package'</exception>
        public void AddPackageReference(IPackage package, IMicroSecondOffset offset)
        {

            // package and offset are dereferenced directly, so null for either surfaces as
            // NullReferenceException here.
            AddPackageReferenceWithMicrosecondOffset(package.Name, offset.ValueAsString);
        }

        public void AddPackageReference(IPackage package, IMicroSecondOffset offset, string mode)
        {
            // The version gate runs first, so on unsupported versions even null arguments report
            // the version problem.
            if (IsMethodIsSupportedInThisVersion(this.mXidMLVersion) == false)
            {
                throw new IncompatibleXidMLVersionException(String.Format(CultureInfo.InvariantCulture, "The method 'AddPackageReference(IPackage package, IMicroSecondOffset, string mode)' was only introduced in XidML-3.1.0"));
            }
            if (package == null)
            {
                throw new ArgumentNullException("offset", "Need to provide an 'package' parameter");
            }
            if (offset == null)
            {
                throw new ArgumentNullException("offset", "Need to provide an 'offset' parameter");
            }
            if (string.IsNullOrEmpty(mode))
            {
                throw new ArgumentNullException("mode", "Need to provide a 'mode' parameter");
            }
            // Delegates to the string overload, which repeats the argument and version checks.
            AddPackageReference(package.Name, offset, mode);
        }

        /// <summary>
        /// This method will add a package reference in the link, with the Package and <i>Offset</i> supplied.
        /// </summary>
        /// <param name="package">the package that is referenced on the link</param>
        /// <param name="offset">the requested offset from the start of the step</param>
        /// <exception cref="PackageReferenceAlreadyExistsException">if the package reference already exists OR the package itself already exists (use different method for updating)</exception>
        /// <exception cref="System.ArgumentNullException">if the 'package'</exception>
        public void AddPackageReference(IPackage package, ISequenceNumberOffset offset)
        {

            // package and offset are dereferenced directly, so null for either surfaces as
            // NullReferenceException here.
            AddPackageReferenceWithSequenceNumberOffset(package.Name, offset.ValueAsString);
        }


        /// <summary>
        /// Identifies whether the supplied XidML version is supported on the current method.
        /// </summary>
        /// <param name="xidMLVersion">the version of the XidML being used</param>
        /// <returns>'true' if supported; otherwise 'false'</returns>
        protected bool IsMethodIsSupportedInThisVersion(SupportedXidMLVersions xidMLVersion)
        {
            // V3_0_0 counts as unsupported, which includes links built with the parameterless
            // constructor unless a version is set later.
            if ((xidMLVersion == SupportedXidMLVersions.V3_0_0)
                || (xidMLVersion == SupportedXidMLVersions.V3_0_1))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The offset is passed as text and parsed later with Int32.Parse, so it must be an integer
        /// string or the reference is added before the parse throws.
        /// </summary>
        private void AddPackageReferenceWithSequenceNumberOffset(string packageName, string offset, string mode)
        {
            if (String.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("packageName");
            }
            if (String.IsNullOrEmpty(offset))
            {
                throw new ArgumentNullException("offset");
            }
            if(string.IsNullOrEmpty(mode))
            {
                throw new ArgumentNullException("mode");
            }

            // Duplicate checks are scoped to the given mode, so the same name may exist once per
            // mode.
            if (GetPackageReferenceNodeUsingNameAndMode(packageName, mode) != null)
            {
                throw new PackageReferenceAlreadyExistsException(String.Format(CultureInfo.InvariantCulture, "A package with the name '{0}' for mode '{1}' is already referenced", packageName, mode));
            }

            if (PackageInstanceExists(packageName, mode))
            {
                throw new PackageAlreadyReferencedException(String.Format(CultureInfo.InvariantCulture, "A package with the name '{0}' for mode '{1}' already exists", packageName, mode));
            }

            // Returns the group whose Mode matches exactly, or creates one carrying that Mode.
            IXidMLNode packagesNode = GetOrCreatePackagesNode(mode);
            if(packagesNode == null)
            {
                throw new XidMLProcessingException(String.Format("Unable to find or create a 'Packages' node"));
            }
            // Reassigns Mode on the selected group; the value already equals mode, so this only
            // ensures the attribute text is set.
            IXidMLNode modeAttribute = packagesNode.GetAttribute("Mode");
            if (modeAttribute != null)
            {
                modeAttribute.Value = mode;
            }
            // The reference is appended before sequencing is touched, so a failure in the parse
            // below still leaves the reference in the XML with no Update call.
            packagesNode.AppendXMLTree(String.Format("<PackageReference>{0}</PackageReference>", packageName));

            // Sequencing is written to the file-level package, so the offset is shared by every
            // link and mode referencing that package.
            if (ParentXidMLFile != null && ParentXidMLFile.PackageExists(packageName))
            {
                IPackage package = ParentXidMLFile.GetNamedPackage(packageName);
                // Sequencing is created on demand so the offset setter has an object to write to.
                if (package.Sequencing == null)
                {
                    package.AddSequencing();
                }
                package.Sequencing.SetSequenceNumberOffset(Int32.Parse(offset));
            }

            // Propagates the change to the owning file; it is reached only if every step above
            // succeeded.
            Update();
        }

        /// <summary>
        /// Unmoded form: checks and appends only within the Packages group without a Mode
        /// attribute.
        /// </summary>
        private void AddPackageReferenceWithSequenceNumberOffset(string packageName, string offset)
        {
            if (String.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("packageName");
            }

            // A reference or embedded package of the same name in the unmoded group blocks the
            // add; moded groups are ignored.
            if (GetPackageReferenceNodeUsingName(packageName) != null)
            {
                throw new PackageReferenceAlreadyExistsException(String.Format(CultureInfo.InvariantCulture, "A package with the name '{0}' is already referenced", packageName));
            }

            if (PackageInstanceExists(packageName))
            {
                throw new PackageAlreadyReferencedException(String.Format(CultureInfo.InvariantCulture, "A package with the name '{0}' already exists", packageName));
            }


            IXidMLNode packagesNode = GetOrCreatePackagesNode("");
            // Appended before sequencing so the reference exists even when the parent file lacks
            // the package.
            packagesNode.AppendXMLTree(String.Format("<PackageReference>{0}</PackageReference>", packageName));

            // With no parent file, or no package of that name in it, no offset is stored anywhere.
            if (ParentXidMLFile != null && ParentXidMLFile.PackageExists(packageName))
            {
                IPackage package = ParentXidMLFile.GetNamedPackage(packageName);
                if (package.Sequencing == null)
                {
                    package.AddSequencing();
                }
                package.Sequencing.SetSequenceNumberOffset(Int32.Parse(offset));
            }
            

            // Propagates the change to the owning file.
            Update();
        }
        
        /// <summary>
        /// Moded form that locates or builds the Mode group itself rather than going through
        /// GetOrCreatePackagesNode.
        /// </summary>
        private void AddPackageReferenceWithSequenceNumberOffsetUsingPackageNameAndMode(string packageName, string offset, string mode)
        {
            if (String.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("packageName");
            }
            if (String.IsNullOrEmpty(offset))
            {
                throw new ArgumentNullException("offset");
            }
            if (String.IsNullOrEmpty(mode))
            {
                throw new ArgumentNullException("mode");
            }

            // Duplicates are checked only within the given mode.
            if (GetPackageReferenceNodeUsingNameAndMode(packageName, mode) != null)
            {
                throw new PackageReferenceAlreadyExistsException(String.Format(CultureInfo.InvariantCulture, "A package reference with the name '{0}' and mode '{1}' is already referenced", packageName, mode));
            }

            if (PackageInstanceExists(packageName, mode))
            {
                throw new PackageAlreadyReferencedException(String.Format(CultureInfo.InvariantCulture, "A package with the name '{0}' and mode '{1}' already exists", packageName, mode));
            }

            // Reuses the first group whose Mode matches; otherwise a new group is built with the
            // reference already inside it.
            IXidMLNode packageNode = GetPackageNodeUsingModeName(mode);
            if (packageNode != null)
            {
                string packageReferenceXPath = String.Format("<PackageReference>{0}</PackageReference>", packageName);
                packageNode.AppendXMLTree(packageReferenceXPath);
            }
            else
            {
                // The new group and its reference are built as one fragment so they are appended
                // in a single step.
                string xpathExpression = string.Format("<Packages Mode='{0}'>", mode);
                xpathExpression += string.Format("<PackageReference>{0}</PackageReference>", packageName);
                xpathExpression += "</Packages>";
                packageNode = GetRootXidMLNode().AppendXMLTree(xpathExpression);
            }

            if (this.ParentXidMLFile != null)
            {
                if (ParentXidMLFile.PackageExists(packageName))
                {
                    IPackage package = ParentXidMLFile.GetNamedPackage(packageName);
                    // Uses HasSequencing rather than a null check on Sequencing to decide whether
                    // to create it.
                    if (package.HasSequencing == false)
                    {
                        package.AddSequencing();
                    }
                    package.Sequencing.SetSequenceNumberOffset(Int32.Parse(offset));
                }
            }

            // Propagates the change to the owning file.
            Update();
        }

        /// <summary>
        /// Moded microsecond form; mode is not checked for empty here, and an empty mode makes the
        /// duplicate lookups match no Mode attribute at all.
        /// </summary>
        private void AddPackageReferenceWithMicrosecondOffset(string packageName, string offset, string mode)
        {
            if (String.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("package");
            }

            if (GetPackageReferenceNodeUsingNameAndMode(packageName, mode) != null)
            {
                throw new PackageReferenceAlreadyExistsException(String.Format(CultureInfo.InvariantCulture, "A package with the name '{0}' and associated mode '{1}' is already referenced", packageName, mode));
            }

            if (PackageInstanceExists(packageName, mode))
            {
                throw new PackageAlreadyReferencedException(String.Format(CultureInfo.InvariantCulture, "A package with the name '{0}' and associated mde '{1}' already exists", packageName, mode));
            }

            // An empty mode here selects or creates the unmoded group.
            IXidMLNode packagesNode = GetOrCreatePackagesNode(mode);

            packagesNode.AppendXMLTree(String.Format("<PackageReference>{0}</PackageReference>", packageName));

            if (ParentXidMLFile != null && ParentXidMLFile.PackageExists(packageName))
            {
                IPackage package = ParentXidMLFile.GetNamedPackage(packageName);
                if (package.HasSequencing == false)
                {
                    package.AddSequencing();
                }
                package.Sequencing.SetMicroSecondOffset(LocalNumConverters.GetDoubleFromInvariantString(offset));
            }

            // Propagates the change to the owning file.
            Update();
        }

        /// <summary>
        /// Unmoded microsecond form; the offset is parsed only when the parent file holds the
        /// package.
        /// </summary>
        private void AddPackageReferenceWithMicrosecondOffset(string packageName, string offset)
        {
            if (String.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("package");
            }

            // Duplicate checks are limited to the unmoded group.
            if (GetPackageReferenceNodeUsingName(packageName) != null)
            {
                throw new PackageReferenceAlreadyExistsException(String.Format(CultureInfo.InvariantCulture, "A package with the name '{0}' is already referenced", packageName));
            }

            if (PackageInstanceExists(packageName))
            {
                throw new PackageAlreadyReferencedException(String.Format(CultureInfo.InvariantCulture, "A package with the name '{0}' already exists", packageName));
            }

            // Always the unmoded group, created if absent.
            IXidMLNode packagesNode = GetOrCreatePackagesNode("");

            packagesNode.AppendXMLTree(String.Format("<PackageReference>{0}</PackageReference>", packageName));

            // The offset lives on the file-level package, so it is shared by every link
            // referencing it.
            if (ParentXidMLFile != null && ParentXidMLFile.PackageExists(packageName))
            {
                IPackage package = ParentXidMLFile.GetNamedPackage(packageName);
                if (package.HasSequencing == false)
                {
                    package.AddSequencing();
                }
                package.Sequencing.SetMicroSecondOffset(LocalNumConverters.GetDoubleFromInvariantString(offset));
            }

            // Propagates the change to the owning file.
            Update();
        }

        /// <summary>
        /// Moded microsecond form; mirrors the sequence-number variant but stores a microsecond
        /// offset.
        /// </summary>
        private void AddPackageReferenceWithMicrosecondOffsetUsingPackageNameAndMode(string packageName, string offset, string mode)
        {
            if (String.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("packageName");
            }
            if (String.IsNullOrEmpty(offset))
            {
                throw new ArgumentNullException("offset");
            }
            if (String.IsNullOrEmpty(mode))
            {
                throw new ArgumentNullException("mode");
            }

            // Duplicates are checked only within the given mode.
            if (GetPackageReferenceNodeUsingNameAndMode(packageName, mode) != null)
            {
                throw new PackageReferenceAlreadyExistsException(String.Format(CultureInfo.InvariantCulture, "A package reference with the name '{0}' and mode '{1}' is already referenced", packageName, mode));
            }

            if (PackageInstanceExists(packageName, mode))
            {
                throw new PackageAlreadyReferencedException(String.Format(CultureInfo.InvariantCulture, "A package with the name '{0}' and mode '{1}' already exists", packageName, mode));
            }

            // Reuses the first matching Mode group or builds a new group holding the reference.
            IXidMLNode packageNode = GetPackageNodeUsingModeName(mode);
            if (packageNode != null)
            {
                string packageReferenceXPath = String.Format("<PackageReference>{0}</PackageReference>", packageName);
                packageNode.AppendXMLTree(packageReferenceXPath);
            }
            else
            {
                string xpathExpression = string.Format("<Packages Mode='{0}'>", mode);
                xpathExpression += string.Format("<PackageReference>{0}</PackageReference>", packageName);
                xpathExpression += "</Packages>";
                packageNode = GetRootXidMLNode().AppendXMLTree(xpathExpression);
            }

            if (this.ParentXidMLFile != null)
            {
                if (ParentXidMLFile.PackageExists(packageName))
                {
                    IPackage package = ParentXidMLFile.GetNamedPackage(packageName);
                    if (package.HasSequencing == false)
                    {
                        package.AddSequencing();
                    }
                    package.Sequencing.SetMicroSecondOffset(LocalNumConverters.GetDoubleFromInvariantString(offset));
                }
            }

            // Propagates the change to the owning file.
            Update();
        }

        /// <summary>
        /// Attempts to find the packages XML node based on the mode.
        /// </summary>
        /// <param name="mode">The specific mode</param>
        /// <returns>an instance of IXidMLNode  - null if not found</returns>
        private IXidMLNode GetPackageNodeUsingModeName(string mode)
        {
            string xpath = string.Format("./Packages[@Mode='{0}']", mode);
            return this.GetRootXidMLNode().SelectSingleNode(xpath);
        }

        /// <summary>
        /// Attempts to find the packages XML node.
        /// </summary>
        /// <param name="packageName">The name of the package</param>
        /// <returns>an instance of IXidMLNode  - null if not found</returns>
        private IXidMLNode GetPackageNodeUsingPackageName(string packageName)
        {
            string xpath = string.Format("./Packages[ /*[@Name='{0}'] or PackageReference='{0}' ]", packageName);
            return this.GetRootXidMLNode().SelectSingleNode(xpath);
        }

        /// <summary>
        /// This method will add a package reference in the link, if the package is Sequenced then a default instance of
        /// a SequenceNumberOffset is used to represent the sequencing.
        /// </summary>
        /// <param name="PackageName">name of the package to be referenced on the link</param>
        /// <exception cref="PackageReferenceAlreadyExistsException">if the package reference already exists OR the package itself already exists (use different method for updating)</exception>
        /// <exception cref="System.ArgumentNullException">if the 'PackageName' parameter is null or empty</exception>
        public void AddPackageReference(string packageName)
        {
            // The exception names "parameterName" rather than "packageName".
            if (string.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("parameterName");
            }

            // Only the unmoded group is checked for duplicates.
            if (GetPackageReferenceNodeUsingName(packageName) != null)
            {
                throw new PackageReferenceAlreadyExistsException(String.Format(CultureInfo.InvariantCulture, "A package with the name '{0}' is already referenced", packageName));
            }

            if (PackageInstanceExists(packageName))
            {
                throw new PackageAlreadyReferencedException(String.Format(CultureInfo.InvariantCulture, "A package with the name '{0}' already exists", packageName));
            }

            // Always the unmoded group, created if absent; sequencing is not touched.
            IXidMLNode packagesNode = GetOrCreatePackagesNode("");
            string packageReferenceXPath = String.Format("<PackageReference>{0}</PackageReference>", packageName);
            packagesNode.AppendXMLTree(packageReferenceXPath);

            // Propagates the change to the owning file.
            Update();
        }

        /// <summary>
        /// This method will add a package reference in the link, if the package is Sequenced then a default instance of
        /// a SequenceNumberOffset is used to represent the sequencing.
        /// </summary>
        /// <param name="packageName">name of the package to be referenced on the link</param>
        /// <param name="mode">The mode that the package will be held in</param>
        /// <exception cref="PackageReferenceAlreadyExistsException">if the package reference already exists OR the package itself already exists (use different method for updating)</exception>
        /// <exception cref="System.ArgumentNullException">if either the 'packageName' or 'mode' parameters are null or empty</exception>
        public void AddPackageReference(string packageName, string mode)
        {
            // Argument and duplicate checks run before the version gate, so on unsupported
            // versions a duplicate or missing value is reported first.
            if (string.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("packageName", "Need to provide an 'packageName' parameter");
            }
            if (string.IsNullOrEmpty(mode))
            {
                throw new ArgumentNullException("mode", "Need to provide an 'mode' parameter");
            }

            // Duplicate checks are scoped to the given mode.
            if (GetPackageReferenceNodeUsingNameAndMode(packageName, mode) != null)
            {
                throw new PackageReferenceAlreadyExistsException(String.Format(CultureInfo.InvariantCulture, "A package with the name '{0}' and mode '{1}' is already referenced", packageName, mode));
            }

            if (PackageInstanceExists(packageName, mode))
            {
                throw new PackageAlreadyReferencedException(String.Format(CultureInfo.InvariantCulture, "A package with the name '{0}' and mode '{1}' already exists", packageName, mode));
            }


            if (IsMethodIsSupportedInThisVersion(this.mXidMLVersion) == false)
            {
                throw new IncompatibleXidMLVersionException(String.Format(CultureInfo.InvariantCulture, "The method 'AddPackageReference(string packageName, string mode)' was only introduced in XidML-3.1.0"));
            }

            // A null node would skip the append silently, but Update still runs.
            IXidMLNode packagesNode = GetOrCreatePackagesNode(mode);
            if (packagesNode != null)
            {
                packagesNode.AppendChild("PackageReference", packageName);
            }

            Update();
        }

        /// <summary>
        /// This method will add package referecnes in the link based on a list of tuples that contain (packageName, mode) pairs. 
        /// If the package is Sequenced then a default instance of a SequenceNumberOffset is used to represent the sequencing.
        /// </summary>
        /// <param name="PackageModeList">list of tuples that contain packageNames and mode values</param>
        /// <exception cref="PackageReferenceAlreadyExistsException">if the package reference already exists OR the package itself already exists (use different method for updating)</exception>
        /// <exception cref="System.ArgumentNullException">if either the 'packageName' or 'mode' parameters are null</exception>
        public void AddPackageReferences(IList<Tuple<string, string>> packageModeList)
        {
            // Version is checked before the list, so unsupported versions fail even for a null
            // list.
            if (IsMethodIsSupportedInThisVersion(this.mXidMLVersion) == false)
            {
                throw new IncompatibleXidMLVersionException(String.Format(CultureInfo.InvariantCulture, "The method 'AddPackageReferences(IList<Tuple<string, string>> packageModeList)' was only introduced in XidML-3.1.0"));
            }

            if (packageModeList == null)
            {
                throw new ArgumentNullException(string.Format(CultureInfo.InstalledUICulture, "packageModeList argument required"));
            }
            // Each pair is checked and appended in turn, so a failure part-way leaves earlier
            // pairs in the XML without calling Update.
            foreach (Tuple<string, string> packageTuple in packageModeList)
            {
                string PackageName = packageTuple.Item1;
                string PackageMode = packageTuple.Item2;

                // An empty mode routes the pair to the unmoded group and its duplicate rules; a
                // null name reaches the lookups unchecked.
                if (!string.IsNullOrEmpty(PackageMode))
                {
                    if (GetPackageReferenceNodeUsingNameAndMode(PackageName, PackageMode) != null)
                    {
                        throw new PackageReferenceAlreadyExistsException(String.Format(CultureInfo.InvariantCulture, "A package with the name '{0}' and mode '{1}' is already referenced", PackageName, PackageMode));
                    }

                    if (PackageInstanceExists(PackageName, PackageMode))
                    {
                        throw new PackageAlreadyReferencedException(String.Format(CultureInfo.InvariantCulture, "A package with the name '{0}' and mode '{1}' already exists", PackageName, PackageMode));
                    }
                }
                else
                {
                    if (GetPackageReferenceNodeUsingName(PackageName) != null)
                    {
                        throw new PackageReferenceAlreadyExistsException(String.Format(CultureInfo.InvariantCulture, "A package with the name '{0}' and no mode is already referenced", PackageName));
                    }

                    if (PackageInstanceExists(PackageName))
                    {
                        throw new PackageAlreadyReferencedException(String.Format(CultureInfo.InvariantCulture, "A package with the name '{0}' and no mode already exists", PackageName));
                    }
                }

                // A null or empty mode yields the unmoded group.
                IXidMLNode packagesNode = GetOrCreatePackagesNode(PackageMode);
                if (packagesNode != null)
                {
                    packagesNode.AppendChild("PackageReference", PackageName);
                }
            }

            // A single Update after all pairs, so propagation happens only when every pair
            // succeeded.
            Update();
        }


        /// <summary>
        /// This method will add a package reference in the link, with the Package and <i>Offset</i> supplied.
        /// </summary>
        /// <param name="packageName">name of the package to be referenced on the link</param>
        /// <param name="offset">the requested offset from the start of the step</param>
        /// <exception cref="PackageReferenceAlreadyExistsException">if the package reference already exists OR the package itself already exists (use different method for updating)</exception>
        /// <exception cref="System.ArgumentNullException">if the parameters are null</exception>
        public void AddPackageReference(string packageName, IMicroSecondOffset offset)
        {

            // Validates before the offset text is read, since ValueAsString needs a non-null
            // offset.
            if (string.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("packageName", "Need to provide an 'packageName' parameter");
            }
            if (offset == null)
            {
                throw new ArgumentNullException("offset", "Need to provide an 'offset' parameter");
            }

            // Goes to the unmoded microsecond path.
            AddPackageReferenceWithMicrosecondOffset(packageName, offset.ValueAsString);
        }

        /// <summary>
        /// This method will add a package reference in the link, with the Package and <i>Offset</i> supplied.
        /// </summary>
        /// <param name="packageName">name of the package to be referenced on the link</param>
        /// <param name="offset">the requested offset from the start of the step</param>
        /// <param name="mode">The mode that the package will be held in</param>
        /// <exception cref="PackageReferenceAlreadyExistsException">if the package reference already exists OR the package itself already exists (use different method for updating)</exception>
        /// <exception cref="System.ArgumentNullException">if the 'package', 'offset' or 'mode' parameters are null</exception>
        public void AddPackageReference(string packageName, IMicroSecondOffset offset, string mode)
        {

            // Argument checks precede the version gate in this overload.
            if (string.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("packageName", "Need to provide an 'packageName' parameter");
            }
            if (offset == null)
            {
                throw new ArgumentNullException("offset", "Need to provide an 'offset' parameter");
            }
            // An empty mode is reported under the name "packageName".
            if (string.IsNullOrEmpty(mode))
            {
                throw new ArgumentNullException("packageName", "Need to provide an 'packageName' parameter");
            }
            if (IsMethodIsSupportedInThisVersion(this.mXidMLVersion) == false)
            {
                throw new IncompatibleXidMLVersionException(String.Format(CultureInfo.InvariantCulture, "The method 'AddPackageReference(string packageName, IMicroSecondOffset offset, string mode)' was only introduced in XidML-3.1.0"));
            }

            // Goes to the path that builds its own Mode group.
            AddPackageReferenceWithMicrosecondOffsetUsingPackageNameAndMode(packageName, offset.ValueAsString, mode);
        }


        /// <summary>
        /// This method will add a package reference in the link with the supplied SequenceNumberOffset
        /// </summary>
        /// <param name="packageName">name of the package to be referenced on the link</param>
        /// <param name="offset">the requested offset from the start of the step</param>
        /// <exception cref="PackageReferenceAlreadyExistsException">if the package reference already exists OR the package itself already exists (use different method for updating)</exception>
        /// <exception cref="System.ArgumentNullException">if the 'packageName' or 'offset' parameters are null</exception>
        public void AddPackageReference(string packageName, ISequenceNumberOffset offset)
        {

            // Validates before reading ValueAsString.
            if (string.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("packageName", "Need to provide an 'packageName' parameter");
            }
            if (offset == null)
            {
                throw new ArgumentNullException("offset", "Need to provide an 'offset' parameter");
            }

            // Goes to the unmoded sequence-number path.
            AddPackageReferenceWithSequenceNumberOffset(packageName, offset.ValueAsString);
        }

        /// <summary>
        /// This method will add a package reference in the link with the supplied SequenceNumberOffset
        /// </summary>
        /// <param name="packageName">name of the package to be referenced on the link</param>
        /// <param name="offset">the requested offset from the start of the step</param>
        /// <param name="mode">The mode that the package will be held in</param>
        /// <exception cref="PackageReferenceAlreadyExistsException">if the package reference already exists OR the package itself already exists (use different method for updating)</exception>
        /// <exception cref="System.ArgumentNullException">if the 'packageName', 'offset' or 'mode' parameters are null</exception>
        public void AddPackageReference(string packageName, ISequenceNumberOffset offset, string mode)
        {

            if (string.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("packageName", "Need to provide an 'packageName' parameter");
            }
            if (offset == null)
            {
                throw new ArgumentNullException("offset", "Need to provide an 'offset' parameter");
            }
            // An empty mode is reported under the name "packageName".
            if (string.IsNullOrEmpty(mode))
            {
                throw new ArgumentNullException("packageName", "Need to provide an 'packageName' parameter");
            }
            if (IsMethodIsSupportedInThisVersion(this.mXidMLVersion) == false)
            {
                throw new IncompatibleXidMLVersionException(String.Format(CultureInfo.InvariantCulture, "The method 'AddPackageReference(string packageName, ISequenceNumberOffset offset, string mode)' was only introduced in XidML-3.1.0"));
            }

            // Goes to the path that builds its own Mode group.
            AddPackageReferenceWithSequenceNumberOffsetUsingPackageNameAndMode(packageName, offset.ValueAsString, mode);
        }

        /// <summary>
        /// Adds an actual package - not a reference - into the XML
        /// </summary>
        /// <param name="package">the instance of the package to be added</param>
        /// <returns>an IPackage instance</returns>
        /// <exception cref="PackageReferenceAlreadyExistsException">if the package reference already exists OR the package itself already exists (use different method for updating)</exception>
        /// <exception cref="System.ArgumentNullException">the package parameter is null</exception>
        public IPackage AddPackage(IPackage package)
        {
            // Checked before package.Name is read.
            if (package == null)
            {
                throw new ArgumentNullException("package");
            }

            // A reference of the same name in the unmoded group blocks embedding the package.
            if (GetPackageReferenceNodeUsingName(package.Name) != null)
            {
                throw new PackageReferenceAlreadyExistsException(String.Format(CultureInfo.InvariantCulture, "ParameterReference '{0}' already exists", package.Name));
            }

            // PackageExists also consults the parent file, so a package defined only at file level
            // blocks adding an embedded copy here.
            if (PackageExists(package.Name))
            {
                throw new DuplicateComponentNameException(String.Format(CultureInfo.InvariantCulture, "A package with the name '{0}' already exists", package.Name));
            }

            IXidMLNode packagesNode = GetOrCreatePackagesNode("");
            // The package's XML is copied in as text, so later edits to the passed object do not
            // change this link's copy; the cast requires an XidMLObject.
            packagesNode.AppendXMLTree((package as XidMLObject).RootXidMLNode.OuterXml);
            // The passed object, not the copy in the link, is given this link as its parent.
            DoPackageHousekeeping(package);

            Update();
            // Returns the same object that was passed in.
            return package;
        }

        /// <summary>
        /// Embeds the package in the Packages group with this Mode, as AddPackage(IPackage) does
        /// in the unmoded group. Duplicates are checked within the mode only.
        /// </summary>
        public IPackage AddPackage(IPackage package, string mode)
        {
            if (IsMethodIsSupportedInThisVersion(this.mXidMLVersion) == false)
            {
                throw new IncompatibleXidMLVersionException(String.Format(CultureInfo.InvariantCulture, "The method 'AddPackage(IPackage package, string mode)' was only introduced in XidML-3.1.0"));
            }
            if (package == null)
            {
                throw new ArgumentNullException("package", "Need to provide a 'package' parameter");
            }
            if (string.IsNullOrEmpty(mode))
            {
                throw new ArgumentNullException("mode", "Need to provide a 'mode' parameter");
            }

            if (GetPackageReferenceNodeUsingNameAndMode(package.Name, mode) != null)
            {
                throw new PackageReferenceAlreadyExistsException(String.Format(CultureInfo.InvariantCulture, "A package with the name '{0}' and mode '{1}' is already referenced", package.Name, mode));
            }

            if (PackageInstanceExists(package.Name, mode))
            {
                throw new DuplicateComponentNameException(String.Format(CultureInfo.InvariantCulture, "A package with the name '{0}' and mode '{1}' already exists", package.Name, mode));
            }

            IXidMLNode packagesNode = GetOrCreatePackagesNode(mode);
            packagesNode.AppendXMLTree((package as XidMLObject).RootXidMLNode.OuterXml);
            DoPackageHousekeeping(package);

            Update();
            return package;
        }

        /// <summary>
        /// The offset is written to the package's own Sequencing before its XML is copied into the
        /// link, since a package's offset is held on its Sequencing.
        /// </summary>
        public IPackage AddPackage(IPackage package, IMicroSecondOffset offset)
        {
            GetOrAddSequencing(package).SetMicroSecondOffset(offset.Value);
            return AddPackage(package);
        }

        public IPackage AddPackage(IPackage package, IMicroSecondOffset offset, string mode)
        {
            GetOrAddSequencing(package).SetMicroSecondOffset(offset.Value);
            return AddPackage(package, mode);
        }

        public IPackage AddPackage(IPackage package, ISequenceNumberOffset offset)
        {
            GetOrAddSequencing(package).SetSequenceNumberOffset(offset.Value);
            return AddPackage(package);
        }

        public IPackage AddPackage(IPackage package, ISequenceNumberOffset offset, string mode)
        {
            GetOrAddSequencing(package).SetSequenceNumberOffset(offset.Value);
            return AddPackage(package, mode);
        }

        /// <summary>
        /// A package's offset is held on its Sequencing, which is added when it has none.
        /// </summary>
        private static ISequencing GetOrAddSequencing(IPackage package)
        {
            if (package.Sequencing == null)
            {
                package.AddSequencing();
            }
            return package.Sequencing;
        }

        /// <summary>
        /// The package form of AddPackageReference(string packageName, string mode).
        /// </summary>
        public void AddPackageReference(IPackage package, string mode)
        {
            if (package == null)
            {
                throw new ArgumentNullException("package");
            }
            AddPackageReference(package.Name, mode);
        }


        /// <summary>
        /// Moded sequence-number add taking a package object; version is checked first.
        /// </summary>
        public void AddPackageReference(IPackage package, ISequenceNumberOffset offset, string mode)
        {
            if (IsMethodIsSupportedInThisVersion(this.mXidMLVersion) == false)
            {
                throw new IncompatibleXidMLVersionException(String.Format(CultureInfo.InvariantCulture, "Method was only introduced in XidML-3.1.0"));
            }

            if (package == null)
            {
                throw new ArgumentNullException("package", "Need to provide a 'package' parameter");
            }

            if (offset == null)
            {
                throw new ArgumentNullException("offset", "Need to provide an 'offset' parameter");
            }

            // An empty mode is reported under the name "packageName".
            if (string.IsNullOrEmpty(mode))
            {
                throw new ArgumentNullException("packageName", "Need to provide an 'packageName' parameter");
            }

            // The string overload repeats these checks before adding.
            AddPackageReference(package.Name, offset, mode);
        }

        /// <summary>
        /// Removes the package from the link
        /// </summary>
        /// <param name="package"></param>
        /// <exception cref="NonExistentPackageException">If package does not exist</exception>
        /// <exception cref="System.ArgumentNullException">the package parameter is null</exception>
        public void RemovePackage(IPackage package)
        {
            if (package == null)
            {
                throw new ArgumentNullException("package");
            }

            // Only embedded packages in the unmoded group are found; references and moded entries
            // are not.
            IXidMLNode packageNode = GetPackageNodeUsingName(package.Name);
            if (packageNode != null)
            {
                // The node is deleted before the file-level package is removed.
                packageNode.DeleteSelf();

                if (ParentXidMLFile != null)
                {
                    // Also removes the package from the parent file, which affects every other
                    // link that references it.
                    if (this.ParentXidMLFile.PackageExists(package.Name))
                    {
                        this.ParentXidMLFile.RemovePackage(package.Name);
                    }
                }
            }
            else
            {
                // Nothing is changed and Update is not called when the package is absent.
                throw new NonExistentPackageException(String.Format(CultureInfo.InvariantCulture, "Nonexistent package '{0}'", package.Name));
            }

            Update();
        }


        /// <summary>
        /// Remove XidML TASK or PATH XML element that match the name and mode supplied.
        /// The mode parameter can only be used on XidML version 3.1.0.
        /// </summary>
        /// <param name="package">the package to be removed from the link, excludes the ParameterReferences</param>
        /// <param name="mode">The mode that the package will be used in</param>
        /// <exception cref="IncompatibleXidMLVersionException">if the version of XidML does not support the passed parameters</exception>
        /// <exception cref="NonExistentPackageException">If mode and package does not exist</exception>
        /// <exception cref="System.ArgumentNullException">the package parameter is null</exception>
        public void RemovePackage(IPackage package, string mode)
        {
            // Version gate runs first.
            if (IsMethodIsSupportedInThisVersion(this.mXidMLVersion) == false)
            {
                throw new IncompatibleXidMLVersionException(String.Format(CultureInfo.InvariantCulture, "Method was only introduced in XidML-3.1.0"));
            }

            if (package == null)
            {
                throw new ArgumentNullException("package", "Need to provide a 'package' parameter");
            }

            // An empty mode is reported under the name "packageName".
            if (string.IsNullOrEmpty(mode))
            {
                throw new ArgumentNullException("packageName", "Need to provide an 'packageName' parameter");
            }

            // The name-and-mode helper throws NonExistentPackageException when nothing matches.
            RemovePackage(package.Name, mode);
        }


        /// <summary>
        /// Remove XidML TASK or PATH XML element with same name.
        /// </summary>
        /// <param name="packageName">the package to be removed from the link; exclude ParameterReferences</param>
        /// <exception cref="NonExistentPackageException">If package name does not exist</exception>
        /// <exception cref="System.ArgumentNullException">the packageName parameter is null</exception>
        public void RemovePackage(string packageName)
        {
            // Only the unmoded group is searched by the helper.
            if (string.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("packageName");
            }

            // Throws NonExistentPackageException before Update when nothing matches.
            RemovePackageNodeUsingName(packageName);

            Update();
        }

        /// <summary>
        /// Remove XidML TASK or PATH XML element that match the name and mode supplied.
        /// The mode parameter can only be used on XidML version 3.1.0.
        /// </summary>
        /// <param name="packageName">the name of the package to be removed from the link, excludes the ParameterReferences</param>
        /// <param name="mode">The mode that the package will be used in</param>
        /// <exception cref="IncompatibleXidMLVersionException">if the version of XidML does not support the passed parameters</exception>
        /// <exception cref="NonExistentPackageException">If mode and package does not exist</exception>
        /// <exception cref="System.ArgumentNullException">either the package or mode parameter is null</exception>
        public void RemovePackage(string packageName, string mode)
        {

            // Version gate runs before argument checks.
            if (IsMethodIsSupportedInThisVersion(this.mXidMLVersion) == false)
            {
                throw new IncompatibleXidMLVersionException(String.Format(CultureInfo.InvariantCulture, "Method was only introduced in XidML-3.1.0"));
            }

            if (string.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("packageName", "Need to provide an 'packageName' parameter");
            }
            // An empty mode is reported under the name "packageName".
            if (string.IsNullOrEmpty(mode))
            {
                throw new ArgumentNullException("packageName", "Need to provide a 'mode' parameter");
            }

            // Throws NonExistentPackageException before Update when nothing matches.
            RemovePackageNodeUsingNameAndMode(packageName, mode);
            Update();
        }

        /// <summary>
        /// Removes every Packages group; no version gate applies.
        /// </summary>
        public void removeAllPackages()
        {
            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(this.Navigator);

            // First and last are resolved up front to tell whether any group exists.
            XPathNavigator firstPackageNavigator = this.Navigator.SelectSingleNode(@"./Packages[1]");
            XPathNavigator lastPackageNavigator = this.Navigator.SelectSingleNode(@"./Packages[last()]");

            if (firstPackageNavigator != null && lastPackageNavigator != null)
            {
                // Each group is deleted on its own, so non-Packages elements lying between
                // them are kept.
                while (firstPackageNavigator != null)
                {
                    firstPackageNavigator.DeleteSelf();
                    firstPackageNavigator = this.Navigator.SelectSingleNode(@"./Packages[1]");
                }
            }

            // Restores the navigator's saved position after the deletion.
            helper.ResetState(this.Navigator);

            // Update runs even when there were no groups to delete.
            Update();
        }


        /// <summary>
        /// Remove XidML TASK or PATH XML element with same name. The mode parameter can only be used on XidML
        /// version 3.1.0, if invalid an exception is raised..
        /// </summary>
        /// <param name="packageModeList">the packages to be removed</param>
        /// <exception cref="IncompatibleXidMLVersionException">if the version of XidML does not support the passed parameters</exception>
        /// <exception cref="NonExistentPackageException">If mode and / or parameter does not exist</exception>
        /// <exception cref="System.ArgumentNullException">the paramaterModeList parameter is null</exception>
        public void RemovePackages(IList<Tuple<string, string>> packageModeList)
        {
            // Version gate runs before the null check.
            if (IsMethodIsSupportedInThisVersion(this.mXidMLVersion) == false)
            {
                throw new IncompatibleXidMLVersionException(String.Format(CultureInfo.InvariantCulture, "Method was only introduced in XidML-3.1.0"));
            }

            if (packageModeList == null)
            {
                throw new ArgumentNullException("packageModeList", "Need to provide an 'packageModeList' parameter");
            }

            // Pairs are removed one by one, so a missing pair throws after earlier removals with
            // no Update.
            foreach (Tuple<string, string> packageModeTuple in packageModeList)
            {
                // Both name and mode are required for each pair.
                if ((string.IsNullOrEmpty(packageModeTuple.Item1) == false) && (string.IsNullOrEmpty(packageModeTuple.Item2) == false))
                {
                    RemovePackageNodeUsingNameAndMode(packageModeTuple.Item1, packageModeTuple.Item2);
                }
                else
                {
                    throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "One or Package names are missing from tuple"));
                }
            }

            // Single Update after all removals have succeeded.
            Update();
        }


        /// <summary>
        /// Removes a particular package - not a reference - node using the name andf mode supplied  
        /// </summary>
        /// <param name="PackageName"></param>
        /// <param name="Mode"></param>
        private void RemovePackageNodeUsingNameAndMode(string PackageName, string Mode)
        {
            if (string.IsNullOrEmpty(PackageName))
            {
                throw new ArgumentNullException(string.Format(CultureInfo.InvariantCulture, "'PackageName' argument must be provided"));
            }
            if (string.IsNullOrEmpty(Mode))
            {
                throw new ArgumentNullException(string.Format(CultureInfo.InvariantCulture, "'Mode' argument must be provided"));
            }

            // Finds only embedded packages, never references, in that Mode group.
            IXidMLNode packageNode = GetPackageNodeUsingNameAndMode(PackageName, Mode);
            if (packageNode != null)
            {
                if (ParentXidMLFile != null)
                {
                    // File-level removal happens before the link node is deleted.
                    if (this.ParentXidMLFile.PackageExists(PackageName))
                    {
                        this.ParentXidMLFile.RemovePackage(PackageName);
                    }
                }
                packageNode.DeleteSelf();
            }
            else
            {
                throw new NonExistentPackageException(String.Format(CultureInfo.InvariantCulture, "Nonexistent package with name '{0}' and with mode value '{1}'", PackageName, Mode));
            }
        }


        /// <summary>
        /// Removes a particular package - not a reference - node using the name supplied  
        /// </summary>
        /// <param name="PackageName"></param>
        private void RemovePackageNodeUsingName(string PackageName)
        {
            if (string.IsNullOrEmpty(PackageName))
            {
                throw new ArgumentNullException(string.Format(CultureInfo.InvariantCulture, "'PackageName' argument must be provided"));
            }

            // Moded groups are not searched.
            IXidMLNode packageNode = GetPackageNodeUsingName(PackageName);
            if (packageNode != null)
            {
                if (ParentXidMLFile != null)
                {
                    // File-level removal happens before the link node is deleted.
                    if (ParentXidMLFile.PackageExists(PackageName))
                    {
                        ParentXidMLFile.RemovePackage(PackageName);
                    }
                }
                packageNode.DeleteSelf();
            }
            else
            {
                throw new NonExistentPackageException(String.Format(CultureInfo.InvariantCulture, "Nonexistent package with name '{0}'", PackageName));
            }
        }

        /// <summary>
        /// This method will remove a package reference in the link.
        /// </summary>
        /// <param name="packageName"></param>
        /// <exception cref="NonExistentParameterReferenceException">if the package reference does not exist</exception>
        /// <exception cref="System.ArgumentNullException">the 'packageName' argument value is null</exception>
        public void RemovePackageReference(string packageName)
        {
            if (string.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("packageName");
            }

            // Moded references of the same name are not matched.
            IXidMLNode packageReferenceNode = GetPackageReferenceNodeUsingName(packageName);
            if (packageReferenceNode == null)
            {
                throw new NonExistentParameterReferenceException(String.Format(CultureInfo.InvariantCulture, "The package reference '{0}' doers not exist", packageName));
            }

            // Only the reference is deleted; the file-level package remains.
            packageReferenceNode.DeleteSelf();

            Update();
        }

        /// <summary>
        /// This method will remove a package reference in the link.
        /// </summary>
        /// <param name="packageName"></param>
        /// <exception cref="IncompatibleXidMLVersionException">if the version of XidML does not support the passed parameters</exception>
        /// <exception cref="NonExistentParameterReferenceException">if the package reference does not exist</exception>
        /// <exception cref="System.ArgumentNullException">the 'packageName' argument value is null</exception>
        public void RemovePackageReference(string packageName, string mode)
        {
            if (IsMethodIsSupportedInThisVersion(this.mXidMLVersion) == false)
            {
                throw new IncompatibleXidMLVersionException(String.Format(CultureInfo.InvariantCulture, "Method was only introduced in XidML-3.1.0"));
            }

            if (string.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("packageName");
            }
            if (string.IsNullOrEmpty(mode))
            {
                throw new ArgumentNullException("mode");
            }

            // Throws NonExistentParameterReferenceException before Update if absent.
            RemovePackageReferenceNodeUsingNameAndMode(packageName, mode);

            Update();
        }

        /// <summary>
        /// This method will remove many package references in the link, 
        /// exceptions are thrown if anything does not exist
        /// </summary>
        /// <param name="PackageModelist">the list to use - must not be null</param>
        /// <exception cref="IncompatibleXidMLVersionException">if the version of XidML does not support the passed parameters</exception>
        /// <exception cref="NonExistentParameterReferenceException">if the package reference does not exist</exception>
        /// <exception cref="System.ArgumentNullException">the <i>PackageModelist</i> argument value is null</exception>
        public void RemovePackageReferences(IList<Tuple<string, string>> packageModeList)
        {
            // Version gate runs before the null check.
            if (IsMethodIsSupportedInThisVersion(this.mXidMLVersion) == false)
            {
                throw new IncompatibleXidMLVersionException(String.Format(CultureInfo.InvariantCulture, "Method was only introduced in XidML-3.1.0"));
            }

            if (packageModeList == null)
            {
                throw new ArgumentNullException(string.Format(CultureInfo.InstalledUICulture, "packageModeList argument required"));
            }

            // References are removed one by one, so a failure leaves earlier removals in place
            // with no Update.
            foreach (Tuple<string, string> packageModeTuple in packageModeList)
            {
                RemovePackageReferenceNodeUsingNameAndMode(packageModeTuple.Item1, packageModeTuple.Item2);
            }

            // Single Update once every pair has been removed.
            Update();
        }

        /// <summary>
        /// Deletes one moded reference; the exception types differ for a missing name and a missing
        /// node.
        /// </summary>
        private void RemovePackageReferenceNodeUsingNameAndMode(string PackageName, string Mode)
        {
            if (string.IsNullOrEmpty(PackageName) == false)
            {
                // An empty mode matches a Mode attribute with an empty value, not the unmoded
                // group.
                IXidMLNode packageReferenceNode = GetPackageReferenceNodeUsingNameAndMode(PackageName, Mode);
                if (packageReferenceNode == null)
                {
                    throw new NonExistentParameterReferenceException(String.Format(CultureInfo.InvariantCulture, "The package reference '{0}' with mode '{1}' does not exist", PackageName, Mode));
                }

                packageReferenceNode.DeleteSelf();
            }
            else
            {
                throw new System.ArgumentException(String.Format(CultureInfo.InvariantCulture, "Package name is missing from tuple"));
            }
        }

        /// <summary>
        /// This method will determine if the package either exists as a full package or a
        /// package reference within the Link - and if so checks if the associated file exists.
        /// </summary>
        /// <param name="packageName"></param>
        /// <returns>'true' if package exists; otherwise 'false'</returns>
        /// <exception cref="System.ArgumentNullException">the 'packageName' argument value is null</exception>
        public bool PackageExists(string packageName)
        {
            if (string.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("packageName");
            }

            // First check if we have it as a reference to an 'instance'
            if (GetPackageNodeUsingName(packageName) != null)
            {
                return true;
            }
            // Second check if we have it as a 'reference'
            else if (GetPackageReferenceNodeUsingName(packageName) != null)
            {
                // With no parent file a bare reference falls through to false.
                if (ParentXidMLFile != null)
                {
                    // Third, hit the parent - if there is one - to cause a cache check
                    return ParentXidMLFile.PackageExists(packageName);
                }
            }
            else
            {
                // Fourth, see if the top level has it
                if (ParentXidMLFile != null)
                {
                    // Even with no local entry, a package present at file level makes this return
                    // true.
                    return ParentXidMLFile.PackageExists(packageName);
                }
            }

            // Reached only when nothing was found and no parent file answered.
            return false;
        }
        /// <summary>
        /// This method will determine if the package either exists as a full package or a
        /// package reference within the Link - and if so checks if the associated file exists.
        /// </summary>
        /// <param name="packageName"></param>
        /// <param name="mode"></param>
        /// <returns>'true' if package exists; otherwise 'false'</returns>
        /// <exception cref="IncompatibleXidMLVersionException">if the version of XidML does not support the passed parameters</exception>
        /// <exception cref="System.ArgumentNullException">the 'packageName' or 'mode' argument value is null</exception>
        public bool PackageExists(string packageName, string mode)
        {
            // Version gate runs before argument checks.
            if (IsMethodIsSupportedInThisVersion(this.mXidMLVersion) == false)
            {
                throw new IncompatibleXidMLVersionException(String.Format(CultureInfo.InvariantCulture, "Method was only introduced in XidML-3.1.0"));
            }

            if (string.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("packageName");
            }

            if (string.IsNullOrEmpty(mode))
            {
                throw new ArgumentNullException("mode");
            }

            // First check if we have it as a reference to an 'instance'
            if (GetPackageNodeUsingNameAndMode(packageName, mode) != null)
            {
                return true;
            }
            // Second check if we have it as a 'reference'
            else if (GetPackageReferenceNodeUsingNameAndMode(packageName, mode) != null)
            {
                // The parent file check is by name only, ignoring mode.
                if (ParentXidMLFile != null)
                {
                    // Third, hit the parent - if there is one - to cause a cache check
                    return ParentXidMLFile.PackageExists(packageName);
                }
            }
            else
            {
                // Fourth, see if the top level has it
                if (ParentXidMLFile != null)
                {
                    // A file-level package makes this true even if it is not in this mode on the
                    // link.
                    return ParentXidMLFile.PackageExists(packageName);
                }
            }

            return false;
        }

        /// <summary>
        /// This method will determine if the package Reference exists in the Link.
        /// </summary>
        /// <param name="packageName"></param>
        /// <returns>'true' if package exists; otherwise 'false'</returns>
        /// <exception cref="System.ArgumentNullException">the 'packageName' argument value is null</exception>
        public bool PackageReferenceExists(string packageName)
        {
            if (string.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("packageName");
            }

            // Only the unmoded group is checked.
            return GetPackageReferenceNodeUsingName(packageName) != null;
        }
        /// <summary>
        /// This method will determine if the package exists in the Link.
        /// </summary>
        /// <param name="packageName"></param>
        /// <param name="mode"></param>
        /// <returns>'true' if package exists; otherwise 'false'</returns>
        /// <exception cref="IncompatibleXidMLVersionException">if the version of XidML does not support the passed parameters</exception>
        /// <exception cref="System.ArgumentNullException">the 'packageName' or 'mode' argument value is null</exception>
        public bool PackageReferenceExists(string packageName, string mode)
        {
            if (IsMethodIsSupportedInThisVersion(this.mXidMLVersion) == false)
            {
                throw new IncompatibleXidMLVersionException(String.Format(CultureInfo.InvariantCulture, "Method was only introduced in XidML-3.1.0"));
            }

            if (string.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("packageName");
            }

            if (string.IsNullOrEmpty(mode))
            {
                throw new ArgumentNullException("mode");
            }

            // Only the given Mode group is checked.
            return GetPackageReferenceNodeUsingNameAndMode(packageName, mode) != null;
        }


        /// <summary>
        /// This method will determine if the package exists in the Link.
        /// </summary>
        /// <param name="packageName"></param>
        /// <returns>'true' if package exists; otherwise 'false'</returns>
        /// <exception cref="System.ArgumentNullException">the 'packageName' argument value is null</exception>
        public bool PackageInstanceExists(string packageName)
        {
            if (string.IsNullOrEmpty(packageName))
            {
                throw new ArgumentNullException("packageName");
            }

            // Embedded packages in the unmoded group only; references do not count.
            return GetPackageNodeUsingName(packageName) != null;
        }
        /// <summary>
        /// This method will determine if the package exists in the Link.
        /// </summary>
        /// <param name="packageName"></param>
        /// <param name="mode"></param>
        /// <returns>'true' if package exists; otherwise 'false'</returns>
        /// <exception cref="IncompatibleXidMLVersionException">if the version of XidML does not support the passed parameters</exception>
        public bool PackageInstanceExists(string packageName, string mode)
        {
            // Unlike the other moded checks, empty arguments are not rejected here; an empty mode
            // matches a Mode attribute with an empty value.
            if (IsMethodIsSupportedInThisVersion(this.mXidMLVersion) == false)
            {
                throw new IncompatibleXidMLVersionException(String.Format(CultureInfo.InvariantCulture, "Method was only introduced in XidML-3.1.0"));
            }

            return GetPackageNodeUsingNameAndMode(packageName, mode) != null;
        }

        /// <summary>
        /// This method will return a collection of Settings that are applicable at the Link level.
        /// All children of this component inherit these settings.
        /// </summary>
        public ISettingCollection Settings { get { return GetSettings(); } }


        /// <summary>
        /// This method is used as a delegate to allow us to propagate updates of Setting instances.
        /// </summary>
        /// <param name="setting">The setting object that has the details of the setting to be modified or modified</param>
        internal void UpdateSettingDelegate(ISetting setting)
        {
            UpdateSetting(setting);
        }

        /// <summary>
        /// This method returns all the settings that apply to the Link instance.
        /// </summary>
        /// <returns></returns>
        protected ISettingCollection GetSettings()
        {
            // Settings are rebuilt from the XML each call, so each call returns new objects and
            // housekeeping is reapplied.
            ISettingCollection settings = SettingsHelper.GetSettings(GetRootXidMLNode());
            foreach (ISetting setting in settings)
            {
                // Gives each setting this link as parent and the update callback, so edits through
                // it write back here.
                DoSettingHousekeeping(setting);
            }
            return settings;
        }

        /// <summary>
        /// This method effectively adds and or updates a setting.  If the setting name already exists then its 
        /// setting value is overwritten with the new value.
        /// </summary>
        /// <param name="setting"></param>
        protected void UpdateSetting(ISetting setting)
        {
            // Adds or overwrites by name, then propagates to the file.
            SettingsHelper.UpdateSetting(GetRootXidMLNode(), setting);
            Update();
        }

        /// <summary>
        /// This method will remove a setting by name.
        /// </summary>
        /// <param name="settingName"></param>
        public void RemoveSetting(string settingName)
        {
            // Propagates even if nothing was removed.
            SettingsHelper.RemoveSetting(GetRootXidMLNode(), settingName);
            Update();
        }

        /// <summary>
        /// This method indicates if a Setting by the supplied name exists or not
        /// </summary>
        /// <param name="settingName"></param>
        /// <returns></returns>
        public bool SettingExists(string settingName)
        {
            return SettingsHelper.SettingExists(GetRootXidMLNode(), settingName);
        }

        /// <summary>
        /// Adds a new setting to the Link.
        /// </summary>
        /// <param name="settingName">setting name</param>
        /// <param name="settingValue">setting value</param>
        public ISetting AddSetting(string settingName, string settingValue)
        {
            // Only the first recorded type for a name is kept; later adds with another type do not
            // change it.
            SaveSettingType(settingName, typeof(string));
            // The type record is saved before the XML is written, so it remains if the add throws.
            ISetting setting = SettingsHelper.AddSetting(GetRootXidMLNode(), settingName, settingValue);
            DoSettingHousekeeping(setting);
            Update();
            return setting;
        }

        /// <summary>
        /// Adds a new setting to the Link.
        /// </summary>
        /// <param name="settingName">setting name</param>
        /// <param name="settingValue">setting value</param>
        /// <param name="settingType">setting value type</param>
        public ISetting AddSetting(string settingName, string settingValue, Type settingType)
        {
            // Same first-wins rule for the recorded type.
            SaveSettingType(settingName, settingType);
            ISetting setting = SettingsHelper.AddSetting(GetRootXidMLNode(), settingName, settingValue, settingType);
            DoSettingHousekeeping(setting);
            Update();
            return setting;
        }

        /// <summary>
        /// The casts require the concrete Setting class.
        /// </summary>
        private void DoSettingHousekeeping(ISetting setting)
        {
            (setting as Setting).StoreParentComponent(this);
            (setting as Setting).UpdateDelegate = new Instrument.SettingUpdateDelegate(UpdateSettingDelegate);
        }


        /// <summary>
        /// Saves the type of a setting by name
        /// </summary>
        /// <param name="settingName"></param>
        /// <param name="settingType"></param>
        private void SaveSettingType(string settingName, Type settingType)
        {
            // First registration wins; duplicates are ignored rather than rejected.
            if (!mSettingTypes.ContainsKey(settingName))
            {
                mSettingTypes.Add(settingName, settingType);
            }
        }

        /// <summary>
        /// Gets the type of a setting by name
        /// </summary>
        /// <param name="settingName"></param>
        /// <returns></returns>
        private Type GetSettingType(string settingName)
        {
            // Names never registered default to string.
            if (mSettingTypes.ContainsKey(settingName))
            {
                return mSettingTypes[settingName];
            }
            return typeof(string);
        }

        /// <summary>
        /// This method is used as a delegate to allow us to propagate updates of instance references -
        /// i.e. we have a Package on the Link as opposed to a PackageReference.
        /// </summary>
        /// <param name="name">name of the PackageReference to be replaced</param>
        /// <param name="packageReference">the PackageReference holding the replacement XML</param>
        internal void UpdateParameterReferenceDelegate(string name, IPackageReference packageReference)
        {
            // Replaces an unmoded reference element with the XML held by the supplied reference
            // object.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            if (packageReference == null)
            {
                throw new ArgumentNullException("packageReference");
            }
            // The existence check and the replace below both cover only the unmoded group.
            if (GetPackageReferenceNodeUsingName(name) == null)
            {
                throw new NonExistentPackageReferenceException(String.Format(CultureInfo.InvariantCulture, "Parameter '{0}' does not appear to exist", name));
            }

            IXidMLNode doc = ((PackageReference)packageReference).GetRootXidMLNode();
            // The first matching reference in the unmoded group is replaced.
            string xpath = String.Format(@"./Packages[not(@Mode)]/PackageReference[.=""{0}""]", name);
            IXidMLNode xmlNav = this.GetRootXidMLNode().SelectSingleNode(xpath);
            if (xmlNav != null)
            {
                xmlNav.ReplaceSelf(doc);
            }
            else
            {
                // The message is the XPath that found nothing.
                throw new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, xpath));
            }

            // Propagates the replacement to the file.
            Update();
        }

        /// <summary>
        /// Wrapping up the update delegate into a read/write property
        /// </summary>
        internal Instrument.LinkUpdateDelegate UpdateDelegate
        {
            get
            {
                return mLinkUpdateDelegate;
            }
            set
            {
                mLinkUpdateDelegate = value;
            }
        }
        /// <summary>
        /// This method is called to ensure that changes to attributes and properties are propagated all the way
        /// back to the XidML File object with which this instance is associated.
        /// </summary>
        internal override void Update()
        {
            // A registered delegate takes over propagation; otherwise the file navigator is
            // updated directly.
            if (this.UpdateDelegate != null)
            {
                this.UpdateDelegate(this);
            }
            else
            {
                UpdateFileNavigator(this);
            }
        }

        /// <summary>
        /// an implementation to get the datalink 'Type'
        /// </summary>
        /// <returns>a string</returns>
        protected string GetDataLinkType()
        {
            // Returns the text of the Type element created by the constructors.
            return GetValueAtXPath("./Type");
        }

        /// <summary>
        /// an implementation to set the datalink 'Type'
        /// </summary>
        /// <param name="type"></param>
        protected void SetDataLinkType(string type)
        {
            // Creates Type if missing, which covers links built from XML that lacks it.
            IXidMLNode rootNode = GetRootXidMLNode();
            IXidMLNode typeNode = rootNode.SelectSingleNode("./Type");

            if (typeNode != null)
            {
                typeNode.Value = type;
            }
            else
            {
                rootNode.AppendChild("Type", type);
            }
            // Propagates the change to the file.
            Update();
        }

        /// <summary>
        /// an implementation to get the datalink 'Packages'
        /// </summary>
        /// <returns>an IPackagesCollection</returns>
        protected IPackagesCollection GetPackages(string mode = "")
        {
            // Embedded packages come first, then referenced ones.
            PackagesCollection resultCollection = new PackagesCollection();

            // An empty mode reads all groups.
            IPackagesCollection instances = this.GetPackageInstances(mode);
            foreach (IPackage package in instances)
            {
                resultCollection.Add(package);
            }
            // Referenced packages resolve only through a parent file; without one they are
            // omitted.
            IPackagesCollection references = this.GetReferencedPackages(mode);
            foreach (IPackage package in references)
            {
                resultCollection.Add(package);
            }

            return resultCollection;
        }

        /// <summary>
        /// an implementation to get the datalink package 'Sequence'
        /// </summary>
        /// <returns>an IPackageSequence</returns>
        protected IPackageSequence GetSequences()
        {
            PackageSequence sequences = new PackageSequence();

            IPackagesCollection packages = GetPackagesOnLink();
            foreach (IPackage package in packages)
            {
                // Packages without sequencing are left out of the sequence.
                if (package.HasSequencing)
                {
                    PackageSequenceItem sequenceItem = new PackageSequenceItem()
                    {
                        Package = package,
                        Offset = package.Sequencing.Offset
                    };
                    sequences.Add(sequenceItem);
                }
            }

            return sequences;
        }

        /// <summary>
        /// an implementation to get the datalink's package collections
        /// </summary>
        /// <returns>an IPackagesCollection</returns>
        protected IPackagesCollection GetPackagesOnLink()
        {
            // This initial collection is replaced by the instances collection on the next line.
            PackagesCollection packagesOnLink = new PackagesCollection();

            packagesOnLink = GetPackageInstances("") as PackagesCollection;

            // References are appended after the embedded packages.
            IPackagesCollection packageReferences = this.GetReferencedPackages("");
            foreach (IPackage package in packageReferences)
            {
                packagesOnLink.Add(package);
            }

            return packagesOnLink;
        }


        /// <summary>
        /// Reads embedded packages; with a parent file they are looked up there by name, otherwise
        /// they are built from the link's own XML.
        /// </summary>
        protected IPackagesCollection GetPackageInstances(string mode = "")
        {
            PackagesCollection collection = new PackagesCollection();

            XPathNavigator navigator = GetXPathNavigator();

            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(navigator);

            // An empty mode adds no predicate, so all groups are read.
            string xpath = String.Format(@"./Packages");
            if (!string.IsNullOrEmpty(mode))
            {
                xpath += String.Format(@"[@Mode='{0}']", mode);
            }
            xpath += @"/*";
            XPathNodeIterator iter = navigator.Select(xpath);
            while (iter.MoveNext())
            {
                // With a parent file, reference children have no Name attribute and are skipped
                // here.
                if (ParentXidMLFile != null)
                {
                    string packageName = iter.Current.GetAttribute("Name", iter.Current.NamespaceURI);
                    if (!string.IsNullOrEmpty(packageName))
                    {
                        if (this.ParentXidMLFile.PackageExists(packageName))
                        {
                            // A name seen in an earlier group keeps its first entry.
                            if (collection.HasPackage(packageName))
                            {
                                continue;
                            }

                            IFtiComponent iPackage = this.ParentXidMLFile.GetNamedPackage(packageName);
                            DoPackageHousekeeping(iPackage as IPackage);
                            collection.Add(iPackage as IPackage);
                        }
                    }
                }
                else
                {
                    // Without a parent file every child, references included, is handed to the
                    // package factory.
                    IPackage package = Builder.XidMLPackageFactory.CreatePackage(iter.Current);
                    if (collection.HasPackage(package.Name))
                    {
                        continue;
                    }

                    DoPackageHousekeeping(package);
                    collection.Add(package);
                }
            }
            helper.ResetState(navigator);

            return collection;
        }

        /// <summary>
        /// Returns an empty collection when there is no parent file to resolve names against.
        /// </summary>
        protected IPackagesCollection GetReferencedPackages(string mode = "")
        {
            PackagesCollection collection = new PackagesCollection();

            if (this.ParentXidMLFile != null)
            {
                XPathNavigator navigator = GetXPathNavigator();

                XMLNavigatorHelper helper = new XMLNavigatorHelper();
                helper.SaveState(navigator);

                string xpath = String.Format(@"./Packages");
                if (!string.IsNullOrEmpty(mode))
                {
                    // Only references in groups with this exact Mode are read.
                    xpath += String.Format(@"[@Mode='{0}']", mode);
                }
                xpath += @"/PackageReference";
                XPathNodeIterator iter = navigator.Select(xpath);
                while (iter.MoveNext())
                {

                    string packageName = iter.Current.Value;
                    if (!string.IsNullOrEmpty(packageName))
                    {
                        // References whose package is not in the parent file are skipped silently.
                        if (this.ParentXidMLFile.PackageExists(packageName))
                        {
                            // Each name is resolved once even if referenced in several groups.
                            if (collection.HasPackage(packageName) == false)
                            {
                                IFtiComponent iPackage = this.ParentXidMLFile.GetNamedPackage(packageName);
                                DoPackageHousekeeping(iPackage as IPackage);
                                collection.Add(iPackage as IPackage);
                            }
                        }
                    }
                }
                helper.ResetState(navigator);
            }

            return collection;
        }

        /// <summary>
        /// This method will select the Packages XML Node if it exists in the correct place within the XML. If it does
        /// not exist a Packages Node will be created in the correct place and returned.
        /// </summary>
        /// <returns></returns>
        private IXidMLNode GetOrCreatePackagesNode(string mode = "")
        {
            // Returns the single group for this mode, creating it if absent.
            IXidMLNode rootNode = GetRootXidMLNode();

            bool modeSet = !string.IsNullOrEmpty(mode);
            string packagesXPathExpression = @"./Packages";
            if (modeSet)
            {
                // A mode selects the group with that exact Mode attribute.
                packagesXPathExpression += string.Format(@"[@Mode='{0}']", mode);
            }
            else
            {
                // No mode selects only a group without a Mode attribute, so moded groups are never
                // reused for unmoded entries.
                packagesXPathExpression += string.Format(@"[not(@Mode)]");
            }
            IXidMLNode packagesNode = rootNode.SelectSingleNode(packagesXPathExpression);
            if (packagesNode == null)
            {
                // create it..
                packagesNode = rootNode.AppendChild("Packages");
                if (packagesNode == null)
                {
                    throw new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, "Error processing XidML"));
                }

                if (modeSet)
                {
                    // Mode is set only on newly created moded groups.
                    packagesNode.AddAttribute("Mode", mode);                
                }
            }
            return packagesNode;
        }

        /// <summary>
        /// Attempts to find the packages XML node.
        /// </summary>
        /// <param name="PackageName">The name of the package being sought</param>
        /// <returns>an instance of IXidMLNode  - null if not found</returns>
        private IXidMLNode GetPackageNodeUsingName(string packageName)
        {
            // Unmoded group only; the name is matched in double quotes.
            return this.GetRootXidMLNode().SelectSingleNode(string.Format(@"./Packages[not(@Mode)]/*[@Name=""{0}""]", packageName));
        }

        /// <summary>
        /// Attempts to find the packages XML node based on the mode.
        /// </summary>
        /// <param name="PackageName">The name of the package being sought</param>
        /// <param name="Mode">The specific mode</param>
        /// <returns>an instance of IXidMLNode  - null if not found</returns>
        private IXidMLNode GetPackageNodeUsingNameAndMode(string packageName, string mode)
        {
            // Given Mode group only; the name is matched in double quotes.
            string xpath = string.Format(@"./Packages[@Mode='{0}']/*[@Name=""{1}""]", mode, packageName);
            return this.GetRootXidMLNode().SelectSingleNode(xpath);
        }

        /// <summary>
        /// Attempts to find the packages node based on the package reference XML node.
        /// </summary>
        /// <param name="packageName">The name of the package being sought</param>
        /// <returns>an instance of IXidMLNode  - null if not found</returns>
        private IXidMLNode GetPackageNodeUsingPackageReferenceName(string packageName)
        {
            // Returns the first moded group containing a reference with this name.
            return this.GetRootXidMLNode().SelectSingleNode(string.Format(@"./Packages[@Mode and PackageReference='{0}']", packageName));
        }

        /// <summary>
        /// Attempts to find the packages XML node.
        /// </summary>
        /// <param name="packageName">The name of the package being sought</param>
        /// <returns>an instance of IXidMLNode  - null if not found</returns>
        private IXidMLNode GetPackageReferenceNodeUsingName(string packageName)
        {
            // Unmoded group only.
            return this.GetRootXidMLNode().SelectSingleNode(string.Format(@"./Packages[not(@Mode)]/PackageReference[.=""{0}""]", packageName));
        }

        /// <summary>
        /// Attempts to find the packages XML node based on the mode and name
        /// </summary>
        /// <param name="packageName">The name of the package being sought</param>
        /// <returns>an instance of IXidMLNode  - null if not found</returns>
        private IXidMLNode GetPackageReferenceNodeUsingNameAndMode(string packageName, string mode)
        {
            // Given Mode group only; both values are quoted with single quotes.
            return this.GetRootXidMLNode().SelectSingleNode(string.Format(@"./Packages[@Mode='{0}']/PackageReference[.='{1}']", mode, packageName));
        }

        /// <summary>
        /// Used internally to find or create a particular node within the xidml tree
        /// </summary>
        /// <param name="nodeName">name of element desired</param>
        /// <returns>an instance of IXidMLNode</returns>
        /// <exception cref="XidMLProcessingException">if XML Node passed as parameter doesn't exist in XML and can't be created</exception>
        private IXidMLNode GetOrCreateElement(string nodeName)
        {
            // Returns the first direct child with this name, appending one if absent.
            IXidMLNode rootNode = GetRootXidMLNode();
            IXidMLNode node = rootNode.SelectSingleNode(string.Format("./{0}", nodeName));
            if (node == null)
            {
                node = rootNode.AppendChild(nodeName);
                if (node == null)
                {
                    throw new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, "Error processing XidML"));
                }
            }
            return node;
        }

        /// <summary>
        /// The cast requires the concrete Package class.
        /// </summary>
        private void DoPackageHousekeeping(IPackage package)
        {
            (package as Package).StoreParentComponent(this);

        }

        /// <summary>
        /// The cast requires the concrete PackageReference class.
        /// </summary>
        private void DoPackageReferenceHousekeeping(IPackageReference packageReference)
        {
            (packageReference as PackageReference).StoreParentComponent(this);

        }

    }
}
