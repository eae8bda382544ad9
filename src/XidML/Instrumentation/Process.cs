/*
 * Exposes one Process element of an XidML document as an object. Its vendor name, settings,
 * parameter instances and references, package references and algorithm references are all read
 * from and written to the XML on demand. Reads run XPath queries relative to the element and build
 * new collections each time, resolving names against ParentXidMLFile when there is one. Writes
 * check their arguments, change nodes, and end with Update, which hands this object and a
 * ProcessLocationContext to the owner's update delegate. Settings, parameters and parameter
 * references handed out carry delegates that point back here, so their later edits are written
 * back or announced again. The version given at construction decides whether the Mode-aware
 * operations run.
 */
using IXVIVEL.XidML.Builder;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XidML.Parameters;
using IXVIVEL.XML;
using IXVIVEL.Localization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.XPath;
using System.Linq;

namespace IXVIVEL.XidML.Instrumentation
{
	/// <summary>
	/// Apart from the version and the update delegate, all state lives in the XML element itself.
	/// Every property getter therefore queries the document again rather than returning a cached
	/// value.
	/// </summary>
	internal class Process : XidMLObject, IProcess, ISettings, IParameters
	{
        /// <summary>
        /// The owner's callback, reached through the UpdateDelegate property. Every change made by
        /// this class ends in Update, which calls it with this object and a location context when
        /// it is not null.
        /// </summary>
        internal Instrument.ProcessUpdateDelegate mProcessUpdateDelegate = null;
        /// <summary>
        /// Set only by the constructors. The version guards compare against it, so a process built
        /// with the default V3_0_0 rejects the Mode-aware operations.
        /// </summary>
        private readonly SupportedXidMLVersions mXidMLVersion = SupportedXidMLVersions.V3_0_0;
		/// <summary>
		/// Builds a new standalone element. The version defaults to V3_0_0, so Mode-aware calls
		/// throw unless a later version is passed.
		/// </summary>
		internal Process(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
		{
            mXidMLVersion = version;
			string xml = "<Process VendorName='{0}'/>";
			InitialiseWithXML(xml);
		}

        /// <summary>
        /// Wraps Process XML supplied by the caller, with the same default version rule as the
        /// internal constructor.
        /// </summary>
        public Process(string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            mXidMLVersion = version;
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Wraps a node that is already in a document. The navigator state is saved before
        /// InitialiseWithNavigator looks for the Process element and reset afterwards, so the
        /// caller's navigator comes back as it was. A null node throws before any state is touched.
        /// </summary>
        internal Process(IXidMLNode rootXidMLNode, SupportedXidMLVersions version)
		{
			if (rootXidMLNode == null)
				throw new ArgumentNullException("rootXidMLNode");
            mXidMLVersion = version;

			XPathNavigator navigator = ((XidMLNode)rootXidMLNode).RootNavigator;
			XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
			navigatorHelper.SaveState(navigator);
			
			InitialiseWithNavigator(navigator, "Process");
			
			navigatorHelper.ResetState(navigator);
		}

        #region implementation of  IProcess
        internal Instrument.ProcessUpdateDelegate UpdateDelegate
        {
            get { return mProcessUpdateDelegate; }
            set { mProcessUpdateDelegate = value; }
        }
        
        /// <summary>
        /// Target of the delegate that DoSettingHousekeeping gives each Setting. It writes the
        /// changed setting back into this element through UpdateSetting.
        /// </summary>
        internal void UpdateSettingDelegate(ISetting setting)
        {
            UpdateSetting(setting);
        }

        /// <summary>
        /// Target of each parameter's update delegate. The parameter argument is not used, so a
        /// change only notifies the owner again with a freshly computed context and rewrites no XML
        /// here.
        /// </summary>
        internal void UpdateParameterDelegate(IParameter parameter)
        {
            Update();
        }

        /// <summary>
        /// Reads as null when the attribute is absent. Assigning null removes the attribute; see
        /// SetVendorName.
        /// </summary>
        public string VendorName 
        {
            get 
            {
                return GetVendorName();
            }
            set 
            {
                SetVendorName(value);
            }
        }

        
        /// <summary>
        /// A presence test only: an empty VendorName attribute still counts as having a value.
        /// </summary>
        public bool HasValueVendorName
        {
            get
            {
                return GetHasValueVendorName();
            }
        }


        /// <summary>
        /// Instances and resolved references together, built into a new collection on every read;
        /// see GetParameters.
        /// </summary>
        public IParameterCollection Parameters 
        {
            get 
            {
                return GetParameters();
            }
        }

        
        /// <summary>
        /// Only references that resolve in the parent file appear, so with no parent file this is
        /// empty.
        /// </summary>
        public IPackagesCollection Packages 
        {
            get 
            {
                return GetPackages();
            }
        }

        /// <summary>
        /// Distinct, non-empty Mode values taken from all PackageReference children.
        /// </summary>
        public IList<string> ModesUsedByPackages
        {
            get
            {
                return GetModesUsedByPackages();
            }
        }

        /// <summary>
        /// The dictionary serves as a set: key and value are the same string, and ContainsKey skips
        /// repeats. Example: references with modes M1, M2 and M1, plus one with no Mode, give M1
        /// and M2. The reference without the attribute yields no node from the attribute path at
        /// all.
        /// </summary>
        private IList<string> GetModesUsedByPackages()
        {
            Dictionary<string, string> modeDictionary = new Dictionary<string, string>();
            XPathNavigator navigator = GetXPathNavigator();
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(navigator);

            string xPath = "./PackageReference/@Mode";
            XPathNodeIterator nodes = navigator.Select(xPath);
            while (nodes.MoveNext())
            {
                if (nodes.Current != null && !string.IsNullOrEmpty(nodes.Current.Value) && !modeDictionary.ContainsKey(nodes.Current.Value))
                {
                    modeDictionary.Add(nodes.Current.Value, nodes.Current.Value);
                }
            }
            navigatorHelper.ResetState(navigator);
            // A new List is returned, so changing it does not affect the document.
            return new List<string>(modeDictionary.Keys);
        }

        #region Modes Method Availabilty

        /// <summary>
        /// Mode-aware operations are rejected for V3_0_0 and V3_0_1 and allowed for every
        /// other version. SupportsModes uses a different test (&gt;= V3_1_0).
        /// </summary>
        protected bool IsMethodIsSupportedInThisVersion(SupportedXidMLVersions xidMLVersion)
        {
            {
                if (xidMLVersion == SupportedXidMLVersions.V3_0_0 || xidMLVersion == SupportedXidMLVersions.V3_0_1)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// Builds one PackageDetails per package name, merging every PackageReference of that name
        /// across modes. Without a mode, all references are read and the version is not checked.
        /// With a mode, only references carrying that Mode are read, and V3_0_0 and V3_0_1 throw.
        /// </summary>
        public IPackageDetailsCollection GetPackageDetalis(string mode = "")
        {
            if (!string.IsNullOrEmpty(mode) && !IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "This method was only introduced in XidML-3.1.0"));

            PackageDetailsCollection pdc = new PackageDetailsCollection();

            XPathNavigator navigator = GetXPathNavigator();
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(navigator);

            string xPath = "./PackageReference";

            // Example: mode M1 turns the path into ./PackageReference[@Mode='M1'].
            if (!string.IsNullOrEmpty(mode))
                xPath += string.Format(@"[@Mode='{0}']", mode);

            XPathNodeIterator nodes = navigator.Select(xPath);
            while (nodes.MoveNext())
            {
                // The element text is the package name; references with empty text are skipped
                // entirely.
                string packageName = nodes.Current.Value;
                if (!string.IsNullOrEmpty(packageName))
                {
                    bool newPackageDetials = false;
                    IPackageDetails pd = null;
                    // An existing entry is reused, so a second reference with the same name
                    // updates that entry instead of adding another.
                    if (!pdc.TryGetItem(packageName, out pd))
                    {
                        newPackageDetials = true;
                        pd = new PackageDetails();
                    }

                    // Example: references P with Mode M1, P with Mode M2 and P with none give one
                    // entry. AddMode receives M1 then M2, Mode ends as M2, and
                    // HasPackageWithNoMode is true.
                    var modeAttribute = nodes.Current.GetAttribute("Mode", nodes.Current.NamespaceURI);

                    // A reference with a Mode adds it; the last mode seen is the one left in Mode.
                    // A reference without one sets HasPackageWithNoMode.
                    if (!string.IsNullOrEmpty(modeAttribute))
                    {
                        (pd as PackageDetails).Mode = modeAttribute;
                        (pd as PackageDetails).AddMode(modeAttribute);
                    }
                    else
                        (pd as PackageDetails).HasPackageWithNoMode = true;

                    (pd as PackageDetails).IsPackageReference = true;
                    (pd as PackageDetails).PackageName = nodes.Current.Value; 
                    // The package object is looked up at most once per name, because later
                    // references of the same name find pd.Package already set. With no parent
                    // file, or a name that is not a package there, Package stays null.
                    if (ParentXidMLFile != null && pd.Package == null)
                    {
                        if (ParentXidMLFile.PackageExists(packageName))
                        {
                            IFtiComponent package = ParentXidMLFile.GetNamedPackage(packageName);
                            DoPackageHousekeeping((IPackage)package);
                            (pd as PackageDetails).Package = (IPackage)package;
                        }
                    }

                    // Only a freshly created entry is added; a reused one is already in the
                    // collection.
                    if (newPackageDetials)
                        pdc.Add(packageName, pd);
                }
            }
            navigatorHelper.ResetState(navigator);

            return pdc;
        }

        #endregion Modes Method Availabilty

        #region Package Methods

        #region legacy package methods
        /// <summary>
        /// Distinct, non-empty names of every PackageReference, with or without a Mode; see
        /// GetPackagesReferences.
        /// </summary>
        public IList<string> PackageReferences
        {
            get
            {
                return GetPackagesReferences();
            }
        }

        /// <summary>
        /// Mode-aware form. The duplicate test is on name and Mode together, so the same package
        /// may be referenced once per mode and once without a mode.
        /// </summary>
        public void AddPackageReference(IPackage package, string mode)
        {
            if (!IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "This method was only introduced in XidML-3.1.0"));

            if (package == null)
                throw new ArgumentNullException("package", "Need to provide an 'package' parameter");
            if (string.IsNullOrEmpty(mode))
                throw new ArgumentNullException("mode", "Need to provide a 'mode' parameter");

            if (GetPackageReferenceNodeUsingNameAndMode(package.Name, mode) != null)
                throw new PackageReferenceAlreadyExistsException(
                    string.Format(CultureInfo.InvariantCulture,
                    "Package reference '{0}' with Mode '{1}' already exists", package.Name, mode));

            IXidMLNode rootNode = GetRootXidMLNode();
            // Taken before the append, so the delegate sees the location as it stood before this
            // reference was added.
            ProcessLocationContext locationContext = GetProcessLocationContext(this);

            // Example: package P with mode M1 appends <PackageReference
            // Mode="M1">P</PackageReference> directly under the Process element.
            string xml = string.Format(
                "<PackageReference Mode=\"{0}\">{1}</PackageReference>",
                mode, package.Name);

            rootNode.AppendXMLTree(xml);
            Update(locationContext);
        }

        #endregion legacy package methods

        #endregion Package Methods

        #region Setting Methods

        /// <summary>
        /// Parsed Setting objects, each wired back to this process through DoSettingHousekeeping;
        /// see GetSettings.
        /// </summary>
        public ISettingCollection Settings
        {
            get
            {
                return GetSettings();
            }
        }

        #endregion Setting Methods

        #region Parameter Methods
        /// <summary>
        /// Built by ParametersHelper from the XML. Each reference gets UpdateParameterReference as
        /// its delegate and, when there is one, the parent component.
        /// </summary>
        public IParameterReferenceCollection ParameterReferences
        {
            get
            {
                return GetParameterReferences();
            }
        }

        /// <summary>
        /// Only Parameter elements under Parameters. With a parent file these are the file's shared
        /// objects; see GetInstanceParameters.
        /// </summary>
        public IParameterCollection ParameterInstances
        {
            get
            {
                return GetInstanceParameters();
            }
        }
		#endregion Parameter Methods
		#endregion implementation of IProcess

		#region implementation of ISetting Methods
		/// <summary>
		/// Both AddSetting overloads follow one path. They reject an empty or repeated name, build
		/// a standalone Setting, attach the write-back delegate, copy its outer XML into Settings
		/// (created on first use), then notify. The returned object is not the appended copy. Later
		/// edits to it reach the document only when its delegate runs UpdateSetting, which replaces
		/// the node by name.
		/// </summary>
		public ISetting AddSetting(string settingName, string settingValue)
		{
			if (string.IsNullOrEmpty(settingName))
				throw new ArgumentNullException("settingName");

			if (GetSettingNodeUsingName(settingName) != null)
				throw new DuplicateSettingNameException(
					string.Format(CultureInfo.InvariantCulture, "Setting '{0}' already exists", settingName));

			// This overload passes typeof(string) to the converter; the three-argument overload
			// passes the caller's type instead.
			Setting setting = new Setting()
			{
				Name = settingName,
				Value = LocalNumConverters.GetInvariantFromLocalString(settingValue, typeof(string))
		};

            DoSettingHousekeeping(setting);
            IXidMLNode settingsNode = GetSettingsNode();
            settingsNode.AppendXMLTree(setting.RootXidMLNode.OuterXml);
			
			Update();
			return setting;
		}

		/// <summary>
		/// The same as the two-argument form, except that settingType is passed to
		/// LocalNumConverters.GetInvariantFromLocalString along with the value.
		/// </summary>
		public ISetting AddSetting(string settingName, string settingValue, Type settingType)
		{
			if (string.IsNullOrEmpty(settingName))
				throw new ArgumentNullException("settingName");

			if (GetSettingNodeUsingName(settingName) != null)
				throw new DuplicateSettingNameException(
					string.Format(CultureInfo.InvariantCulture, "Setting '{0}' already exists", settingName));

			Setting setting = new Setting()
			{
				Name = settingName,
				Value = LocalNumConverters.GetInvariantFromLocalString(settingValue, settingType)
			};

            DoSettingHousekeeping(setting);
			IXidMLNode settingsNode = GetSettingsNode();
			settingsNode.AppendXMLTree(setting.RootXidMLNode.OuterXml);
			
			Update();
			return setting;
		}

		/// <summary>
		/// A missing setting throws instead of being ignored. Update runs only after a successful
		/// delete, with a context computed from the changed element.
		/// </summary>
		public void RemoveSetting(string settingName)
		{
			if (string.IsNullOrEmpty(settingName))
				throw new ArgumentNullException("settingName");

			IXidMLNode settingNode = GetSettingNodeUsingName(settingName);
            if (settingNode != null)
            {
                settingNode.DeleteSelf();
            }
            else
            {
                throw new NonExistentSettingException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Nonexistent setting '{0}'",
                        settingName));
            }
            Update();
		}

		/// <summary>
		/// Matches the Name child element of each Setting, the same test the add and remove methods
		/// use.
		/// </summary>
		public bool SettingExists(string settingName)
		{
			if (string.IsNullOrEmpty(settingName))
				throw new ArgumentNullException("settingName");

			return (GetSettingNodeUsingName(settingName) != null);

		}

		#endregion implementation of ISetting Methods

		#region implementation of IParameters Methods
		/// <summary>
		/// Delegates with an empty vendor name, so the written element carries VendorName="" rather
		/// than no attribute.
		/// </summary>
		public void AddParameterReference(IParameter parameter)
		{
			if (parameter == null)
				throw new ArgumentNullException("parameter");
           
            AddParameterReference(parameter, string.Empty);
       }

        /// <summary>
        /// The duplicate test looks only at ParameterReference text under Parameters, so a
        /// Parameter instance with the same name does not block it. The context is captured before
        /// the append. Example: parameter P1 with vendor name V appends &lt;ParameterReference
        /// VendorName="V"&gt;P1&lt;/ParameterReference&gt; to Parameters, creating that element if
        /// needed.
        /// </summary>
        public void AddParameterReference(IParameter parameter, string vendorName)
        {
            if (parameter == null)
                throw new ArgumentNullException("parameter");

            if (GetParameterReferenceNodeUsingName(parameter.Name) != null)
                throw new ParameterReferenceAlreadyExistsException(
                    string.Format(CultureInfo.InvariantCulture, "ParameterReference '{0}' already exists", parameter.Name));

            ProcessLocationContext locationContext = GetProcessLocationContext(this);
            IXidMLNode parametersNode = GetParametersNode();
            string xml = string.Format("<ParameterReference VendorName=\"{0}\">{1}</ParameterReference>", vendorName, parameter.Name);
            parametersNode.AppendXMLTree(xml);
            Update(locationContext);
        }

        /// <summary>
        /// Checks for a duplicate here and again in the overload it calls; both checks throw the
        /// same exception.
        /// </summary>
        public void AddParameterReference(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
                throw new ArgumentNullException("parameterName");

            if (GetParameterReferenceNodeUsingName(parameterName) != null)
                throw new ParameterReferenceAlreadyExistsException(
                    string.Format(CultureInfo.InvariantCulture, "ParameterReference '{0}' already exists", parameterName));
    
            AddParameterReference(parameterName, string.Empty);
        }

        /// <summary>
        /// The string counterpart of the IParameter overload: only the name is written, so nothing
        /// checks that the parameter exists anywhere.
        /// </summary>
        public void AddParameterReference(string parameterName, string vendorName)
        {
            if (string.IsNullOrEmpty(parameterName))
                throw new ArgumentNullException("parameter");

            if (GetParameterReferenceNodeUsingName(parameterName) != null)
                throw new ParameterReferenceAlreadyExistsException(
                    string.Format(CultureInfo.InvariantCulture, "ParameterReference '{0}' already exists", parameterName));

            ProcessLocationContext locationContext = GetProcessLocationContext(this);
            IXidMLNode parametersNode = GetParametersNode();
            string xml = string.Format("<ParameterReference VendorName=\"{0}\">{1}</ParameterReference>", vendorName, parameterName);
            parametersNode.AppendXMLTree(xml);
            Update(locationContext);
        }

        /// <summary>
        /// Returns the text, which is the parameter name, of the first reference whose VendorName
        /// matches. A miss throws rather than returning null;
        /// ParameterReferenceWithVendorNameExists runs the same query as a yes or no test.
        /// </summary>
        public string GetParameterReferenceUsingVendorName(string vendorName)
        {
            if (string.IsNullOrEmpty(vendorName))
                throw new ArgumentNullException("vendorName");

            IXidMLNode node = GetRootXidMLNode().SelectSingleNode(
                string.Format("./Parameters/ParameterReference[@VendorName='{0}']", vendorName));

            if (node != null)
            {
                return node.Value;
            }
            throw new NonExistentParameterReferenceException(
                string.Format(CultureInfo.InvariantCulture, "A pameter reference with vendor name '{0}' does not exist", vendorName));
        }

        public bool ParameterReferenceWithVendorNameExists(string vendorName)
        {
            if (string.IsNullOrEmpty(vendorName))
                throw new ArgumentNullException("vendorName");

            return GetRootXidMLNode().NodeExists(
                string.Format("./Parameters/ParameterReference[@VendorName='{0}']", vendorName));
        }

		/// <summary>
		/// Uniqueness is checked against the whole parent file when there is one; without a parent
		/// file no duplicate test is made. The parameter receives the notify delegate, and its root
		/// node is passed to AppendChild, unlike settings, which are copied as an XML string.
		/// </summary>
		public IParameter AddParameter(IParameter parameter)
		{
			if (parameter == null)
				throw new ArgumentNullException("parameter");
            if (ParentXidMLFile != null)
                if (ParentXidMLFile.ParameterExists(parameter.Name))
                    throw new DuplicateComponentNameException(
                        string.Format(CultureInfo.InvariantCulture,
                        "A parameter with the name '{0}' already exists", parameter.Name));

            ProcessLocationContext locationContext = GetProcessLocationContext(this);
            IXidMLNode parametersNode = GetParametersNode();
            DoParameterHousekeeping(parameter);
            parametersNode.AppendChild(((XidMLObject)parameter).RootXidMLNode);
            Update(locationContext);
 
            return parameter;
		}

        /// <summary>
        /// Builds the parameter through the factory of an interface manager created for this
        /// process's version. The name check covers the parent file, or only this process when
        /// there is none. Update runs, with a context computed after the append, before the
        /// parameter is registered through AddComponentToGlobalComponentList.
        /// </summary>
        public IParameter CreateAndAddParameter(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
                throw new ArgumentNullException("parameter");

            if (ParameterInstanceExistsInFile(parameterName))
                throw new DuplicateComponentNameException(
                    string.Format(CultureInfo.InvariantCulture,
                    "A parameter with the name '{0}' already exists", parameterName));

            IXidMLInterfaceManager xidMLInterfaceManager = new XidMLInterfaceManager(mXidMLVersion);
            IParameter parameter = xidMLInterfaceManager.ComponentBuilder.ParameterFactory.Create();
            parameter.Name = parameterName;
            DoParameterHousekeeping(parameter);
            IXidMLNode parametersNode = GetParametersNode();
            parametersNode.AppendChild(((XidMLObject)parameter).RootXidMLNode);
            Update();
			AddComponentToGlobalComponentList(parameter);
            return parameter;
        }


        /// <summary>
        /// Chooses the scope of the name test: the parent file when attached, otherwise
        /// ParameterExists on this process, which then returns true only for a local Parameter
        /// instance.
        /// </summary>
        private bool ParameterInstanceExistsInFile(string parameterName)
        {
            if (ParentXidMLFile != null)
                return ParentXidMLFile.ParameterExists(parameterName);
            else
                return ParameterExists(parameterName);
        }

        /// <summary>
        /// Deletes the whole Parameters element, so instances and references both go.
        /// GetParametersNode recreates the element on the next add.
        /// </summary>
        public void removeAllParameters()
        {
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(Navigator);

            IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./Parameters");
            if (node != null)
            {
                node.DeleteSelf();
            }

            navigatorHelper.ResetState(Navigator);

            Update();
        }

        /// <summary>
        /// Matches on the Name attribute of Parameter elements only. A ParameterReference with that
        /// name is left alone and does not count as present, so the method throws.
        /// </summary>
        public void RemoveParameter(IParameter parameter)
		{
			if (parameter == null)
				throw new ArgumentNullException("parameter");
			
			IXidMLNode node = GetParameterNodeUsingName(parameter.Name);
			if (node != null)
			{
				node.DeleteSelf();
			}
			else
			{
				throw new NonExistentParameterException(
					string.Format(
					CultureInfo.InvariantCulture,
					"Nonexistent parameter '{0}'",
					parameter.Name));
			}
            Update();
        }

        public void RemoveParameter(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
                throw new ArgumentNullException("parameterName");
            IXidMLNode node = GetParameterNodeUsingName(parameterName);
            if (node != null)
            {
                node.DeleteSelf();
            }
            else
            {
                throw new NonExistentParameterException(
                    string.Format(
                    CultureInfo.InvariantCulture,
                    "Nonexistent parameter '{0}'",
                    parameterName));
            }
            Update();
        }

        /// <summary>
        /// Removes the first reference whose text matches; a missing one throws.
        /// </summary>
        public void RemoveParameterReference(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
                throw new ArgumentNullException("parameterName");

            IXidMLNode parameterReferenceNode = GetParameterReferenceNodeUsingName(parameterName);
            if (parameterReferenceNode == null)
                throw new NonExistentParameterReferenceException(
                    string.Format(
                    CultureInfo.InvariantCulture,
                    "The parameter reference '{0}' doers not exist", parameterName));

            parameterReferenceNode.DeleteSelf();
            Update();
        }

        /// <summary>
        /// ParametersHelper does the rewrite. The context is taken first, so the delegate gets the
        /// location as it was before the rename.
        /// </summary>
        public virtual void RenameParameterReference(string oldName, string newName)
        {
            if (string.IsNullOrEmpty(oldName))
                throw new ArgumentNullException("oldName");
            if (string.IsNullOrEmpty(newName))
                throw new ArgumentNullException("newName");

            ProcessLocationContext locationContext = GetProcessLocationContext(this);
            ParametersHelper.RenameParameterReference(GetRootXidMLNode(), oldName, newName);
            Update(locationContext);
        }

		/// <summary>
		/// A local Parameter instance gives true at once. Otherwise the parent file decides,
		/// whether or not a local reference exists. With no parent file the result is false, even
		/// when a local reference exists.
		/// </summary>
		public bool ParameterExists(string parameterName)
		{
			if (string.IsNullOrEmpty(parameterName))
				throw new ArgumentNullException("parameterName");

			if (GetParameterNodeUsingName(parameterName) != null)
				return true;
			else
            {
                if (GetParameterReferenceNodeUsingName(parameterName) != null)
                {
                    if (ParentXidMLFile != null)
                        return ParentXidMLFile.ParameterExists(parameterName);
                }
                if (ParentXidMLFile != null)
                    return ParentXidMLFile.ParameterExists(parameterName);

                return false;
            }
    }

 		/// <summary>
 		/// A local check only: true for a reference in this process whether or not the parent file
 		/// defines the parameter.
 		/// </summary>
 		public bool ParameterReferenceExists(string parameterName)
		{
			if (string.IsNullOrEmpty(parameterName))
				throw new ArgumentNullException("parameterName");

			return (GetParameterReferenceNodeUsingName(parameterName) != null);
        }

        public bool ParameterInstanceExists(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
                throw new ArgumentNullException("parameterName");

            return (GetParameterNodeUsingName(parameterName) != null);
        }

		#endregion implementation of IParameters Methods

		#region implementation of IPackages Methods

		/// <summary>
		/// The duplicate test sees only references without a Mode, so a moded reference to the same
		/// package does not block a plain one. The context is taken before the append.
		/// </summary>
		public void AddPackageReference(IPackage package)
		{
			if (package == null)
				throw new ArgumentNullException("package");

            if (GetPackageReferenceNodeUsingName(package.Name) != null)
                throw new PackageReferenceAlreadyExistsException(
                    string.Format(CultureInfo.InvariantCulture, "Package reference '{0}' already exists", package.Name));
			
			IXidMLNode rootNode = GetRootXidMLNode();
            ProcessLocationContext locationContext = GetProcessLocationContext(this);

			string xml = string.Format(
				"<PackageReference>{0}</PackageReference>",
				package.Name);
		
			rootNode.AppendXMLTree(xml);
            Update(locationContext);
		}

		/// <summary>
		/// Same rules as the IPackage overload, but the node is created with AppendChild rather
		/// than from an XML string.
		/// </summary>
		public void AddPackageReference(string packageName)
		{
			if (string.IsNullOrEmpty(packageName))
				throw new ArgumentNullException("parameterName");

			if (GetPackageReferenceNodeUsingName(packageName) != null)
				throw new PackageReferenceAlreadyExistsException(string.Format(
					CultureInfo.InvariantCulture, "PackageReference '{0}' already exists", packageName));
			
			IXidMLNode rootNode = GetRootXidMLNode();

            ProcessLocationContext locationContext = GetProcessLocationContext(this);
			rootNode.AppendChild("PackageReference", packageName);
            Update(locationContext);
        }

        /// <summary>
        /// Version-guarded. The duplicate test uses name and Mode together, and the Mode attribute
        /// is added to the new node right after it is appended.
        /// </summary>
        public void AddPackageReference(string packageName, string mode)
        {
            if (!IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "This method was only introduced in XidML-3.1.0"));

            if (string.IsNullOrEmpty(packageName))
                throw new ArgumentNullException("packageName", "Need to provide an 'packageName' parameter");
            if (string.IsNullOrEmpty(mode))
                throw new ArgumentNullException("mode", "Need to provide a 'mode' parameter");

            if (GetPackageReferenceNodeUsingNameAndMode(packageName, mode) != null)
                throw new PackageReferenceAlreadyExistsException(string.Format(
                    CultureInfo.InvariantCulture, "PackageReference '{0}' with mode '{1}' already exists", packageName, mode));

            IXidMLNode rootNode = GetRootXidMLNode();

            ProcessLocationContext locationContext = GetProcessLocationContext(this);
            IXidMLNode n = rootNode.AppendChild("PackageReference", packageName);
            n.AddAttribute("Mode", mode);
            
            Update(locationContext);
        }


        /// <summary>
        /// Each pair is name then mode; an empty mode makes a plain reference. The checks run
        /// against the document as it grows, so a pair repeated in the list throws when it is
        /// reached. A throw leaves the references already appended by this call in place, and
        /// Update is not called for them. On success one Update follows the whole list.
        /// </summary>
        public void AddPackageReferences(IList<Tuple<string, string>> packageModeList)
        {
            if (!IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "The method 'AddPackageReferences(IList<Tuple<string, string>> packageModeList)' was only introduced in XidML-3.1.0"));

            if (packageModeList == null)
                throw new ArgumentNullException(
                    string.Format(CultureInfo.InstalledUICulture,
                    "packageModeList argument required"));

            IList<string> packageReferences = this.PackageReferences;

            foreach (var packageMode in packageModeList)
            {
                var packageName = packageMode.Item1;
                var mode = packageMode.Item2;

                if (!string.IsNullOrEmpty(mode))
                {
                    if (GetPackageReferenceNodeUsingNameAndMode(packageName, mode) != null)
                        throw new PackageReferenceAlreadyExistsException(
                            string.Format(CultureInfo.InvariantCulture,
                            "A package with the name '{0}' and mode '{1}' is already referenced", packageName, mode));
                }
                else
                {
                    if (GetPackageReferenceNodeUsingName(packageName) != null)
                        throw new PackageReferenceAlreadyExistsException(
                            string.Format(CultureInfo.InvariantCulture,
                            "A package with the name '{0}' and no mode is already referenced", packageName));
                }

                IXidMLNode node = RootXidMLNode.AppendChild("PackageReference", packageName);
                if (!string.IsNullOrEmpty(mode))
                {
                    node.AddAttribute("Mode", mode);
                }
            }
            Update();
        }
        private IXidMLNode GeAlgorithmNode()
        {
            return GetOrAppendNode("Algorithm");
        }

        /// <summary>
        /// DeleteRange removes every sibling from the first PackageReference through the last,
        /// inclusive. With no references nothing is deleted, but Update still runs.
        /// </summary>
        public void removeAllPackageReferences()
        {
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(Navigator);

            var firstNode = Navigator.SelectSingleNode("./PackageReference[1]");
            var lastNode = Navigator.SelectSingleNode("./PackageReference[last()]");
            if (firstNode != null && lastNode != null)
            {
                Navigator.MoveTo(firstNode);
                Navigator.DeleteRange(lastNode);
            }

            navigatorHelper.ResetState(Navigator);

            Update();
        }

        /// <summary>
        /// Only a reference without a Mode is removed; a moded one with the same name needs the
        /// two-argument overload.
        /// </summary>
        public void RemovePackageReference(string packageName)
        {
            if (string.IsNullOrEmpty(packageName))
                throw new ArgumentNullException("packageName");

            IXidMLNode packageReferenceNode = GetPackageReferenceNodeUsingName(packageName);
            if (packageReferenceNode == null)
                throw new NonExistentParameterReferenceException(
                    string.Format(CultureInfo.InvariantCulture, "The package reference '{0}' doers not exist", packageName));

            packageReferenceNode.DeleteSelf();
            Update();
        }

        /// <summary>
        /// Removes the reference with exactly this name and Mode; plain references with that name
        /// stay.
        /// </summary>
        public void RemovePackageReference(string packageName, string mode)
        {
            if (!IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "This method was only introduced in XidML-3.1.0"));

            if (string.IsNullOrEmpty(packageName))
                throw new ArgumentNullException("packageName", "Need to provide an 'packageName' parameter");
            if (string.IsNullOrEmpty(mode))
                throw new ArgumentNullException("mode", "Need to provide a 'mode' parameter");

            IXidMLNode packageReferenceNode = GetPackageReferenceNodeUsingNameAndMode(packageName, mode);
            if (packageReferenceNode == null)
                throw new NonExistentParameterReferenceException(string.Format(
                    CultureInfo.InvariantCulture, "The package reference '{0}' doers not exist", packageName));

            packageReferenceNode.DeleteSelf();
            Update();
        }

        /// <summary>
        /// Unlike the add counterpart, pairs with no match are skipped silently, and one Update
        /// follows the whole list. An empty mode targets the plain reference.
        /// </summary>
        public void RemovePackageReferences(IList<Tuple<string, string>> packageModeList)
        {
            if (!IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "Method was only introduced in XidML-3.1.0"));

            if (packageModeList == null)
                throw new ArgumentNullException(
                    string.Format(CultureInfo.InstalledUICulture,
                    "packageModeList argument required"));

            foreach (var packageMode in packageModeList)
            {
                IXidMLNode n = null;
                if (!string.IsNullOrEmpty(packageMode.Item2))
                {
                    n = GetPackageReferenceNodeUsingNameAndMode(packageMode.Item1, packageMode.Item2);
                    if (n != null)
                    {
                        n.DeleteSelf();
                    }
                }
                else
                {
                    n = GetPackageReferenceNodeUsingName(packageMode.Item1);
                    if (n != null)
                    {
                        n.DeleteSelf();
                    }
                }
            }
            Update();
        }

        /// <summary>
        /// With no parent file the result is false. With one, the local reference check does not
        /// change the result, because both branches return the parent file's answer.
        /// </summary>
        public bool PackageExists(string packageName)
		{
			if (string.IsNullOrEmpty(packageName))
				throw new ArgumentNullException("packageName");

			if (GetPackageReferenceNodeUsingName(packageName) != null)
                if (ParentXidMLFile != null)
                    return ParentXidMLFile.PackageExists(packageName);
			if (ParentXidMLFile != null)
				return ParentXidMLFile.PackageExists(packageName);

			return false;
        }

        public bool PackageReferenceExists(string packageName, string mode)
        {
            if (!IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "This method was only introduced in XidML-3.1.0"));

            if (string.IsNullOrEmpty(packageName))
                throw new ArgumentNullException("packageName", "Need to provide an 'packageName' parameter");
            if (string.IsNullOrEmpty(mode))
                throw new ArgumentNullException("mode", "Need to provide a 'mode' parameter");

            return (GetPackageReferenceNodeUsingNameAndMode(packageName, mode) != null);
        }

        /// <summary>
        /// Matches only plain references; moded ones need the two-argument overload.
        /// </summary>
        public bool PackageReferenceExists(string packageName)
        {
            if (string.IsNullOrEmpty(packageName))
                throw new ArgumentNullException("packageName");

            return (GetPackageReferenceNodeUsingName(packageName) != null);
        }

        /// <summary>
        /// Returns an empty list when there is no parent file, even if matching references exist
        /// locally. Names are not de-duplicated, unlike PackageReferences, so two references with
        /// the same text and mode are both listed.
        /// </summary>
        public IList<string> GetPackageReferences(string mode)
        {
            if (!IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "This method was only introduced in XidML-3.1.0"));

            if (string.IsNullOrEmpty(mode))
                throw new ArgumentNullException("mode", "Need to provide a 'mode' parameter");

            IList<string> list = new List<string>();
            if (ParentXidMLFile != null)
            {
                XPathNavigator navigator = GetXPathNavigator();
                XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
                navigatorHelper.SaveState(navigator);

                string xPath = string.Format("./PackageReference[@Mode = '{0}']", mode);

                XPathNodeIterator nodes = navigator.Select(xPath);
                while (nodes.MoveNext())
                {
                    string packageName = nodes.Current.Value;
                    if (!string.IsNullOrEmpty(packageName))
                        list.Add(packageName);
                }
                navigatorHelper.ResetState(navigator);
            }
            return list;
        }
		#endregion implementation of IPackages Methods
		#region implementation of IAlgorithms Methods

        /// <summary>
        /// The same as GetAlgorithmDetails with no mode: every AlgorithmReference under every
        /// Algorithm element.
        /// </summary>
        public IAlgorithmDetailsCollection Algorithms
        {
            get
            {
                return GetAlgorithmDetails();
            }
        }

        public IList<string> ModesUsedByAlgorithms
        {
            get
            {
                return GetModesUsedByAlgorithms();
            }
        }

        /// <summary>
        /// The same set technique as GetModesUsedByPackages, applied to the Mode attribute of
        /// Algorithm elements.
        /// </summary>
        private IList<string> GetModesUsedByAlgorithms()
        {
            Dictionary<string, string> modeDictionary = new Dictionary<string, string>();
            XPathNavigator navigator = GetXPathNavigator();
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(navigator);

            string xPath = "./Algorithm/@Mode";
            XPathNodeIterator nodes = navigator.Select(xPath);
            while (nodes.MoveNext())
            {
                if(nodes.Current != null && !string.IsNullOrEmpty(nodes.Current.Value) && !modeDictionary.ContainsKey(nodes.Current.Value))
                {
                    modeDictionary.Add(nodes.Current.Value,nodes.Current.Value);
                }
            }
            navigatorHelper.ResetState(navigator);
            return new List<string>(modeDictionary.Keys);
        }

        /// <summary>
        /// Collects AlgorithmReference elements under Algorithm, filtered by Mode when a mode is
        /// given. Every entry gets the Mode of its own Algorithm element.
        /// </summary>
        public IAlgorithmDetailsCollection GetAlgorithmDetails(string mode = "")
        {
            // Only a non-empty mode triggers the version check, so the Algorithms property works
            // on every version.
            if (!string.IsNullOrEmpty(mode) && !IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "This method was only introduced in XidML-3.1.0"));

            string modeString = mode;

            AlgorithmDetailsCollection adc = new AlgorithmDetailsCollection();

            XPathNavigator navigator = GetXPathNavigator();
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(navigator);

            // Example: mode M1 gives ./Algorithm[@Mode='M1']/AlgorithmReference; no mode gives
            // ./Algorithm/AlgorithmReference.
            string xPath = string.Format("./Algorithm", modeString); 
            
            if (!string.IsNullOrEmpty(mode))
                xPath += string.Format(@"[@Mode='{0}']", mode);

            xPath += string.Format("/AlgorithmReference",modeString);

            XPathNodeIterator nodes = navigator.Select(xPath);
            while (nodes.MoveNext())
            {
                string algorithmName = nodes.Current.Value;
                if (!string.IsNullOrEmpty(algorithmName))
                {
                    IAlgorithm algorithm = null;
                    // The algorithm object comes from the parent file. With no parent file, or an
                    // unknown name, the entry carries a null algorithm.
                    if (ParentXidMLFile != null)
                    {
                        if (!string.IsNullOrEmpty(algorithmName) && ParentXidMLFile.AlgorithmExists(algorithmName))
                            algorithm = ParentXidMLFile.GetNamedAlgorithm(algorithmName);
                    }

                    // ../@Mode reads the Mode of the Algorithm element that contains this
                    // reference, and ?? turns a missing attribute into an empty string.
                    IAlgorithmDetails ad = new AlgorithmDetails(algorithmName, nodes.Current.SelectSingleNode("../@Mode")?.Value ?? "", algorithm,null,null);
                        adc.Add(algorithmName, ad);
                }
            }
            navigatorHelper.ResetState(navigator);

            return adc;
        }

        /// <summary>
        /// The duplicate test covers only Algorithm elements without a Mode. Each call appends a
        /// new Algorithm element wrapping one reference instead of adding to an existing plain one.
        /// The context is taken before the append.
        /// </summary>
        public void AddAlgorithmReference(string algorithmName)
        {
            if (string.IsNullOrEmpty(algorithmName))
                throw new ArgumentNullException("algorithmName", "Need to provide a 'algorithmName' parameter");

            if (GetAlgorithmReferenceNodeWithNoModeUsingName(algorithmName) != null)
                throw new AlgorithmReferenceAlreadyExistsException(string.Format(
                    CultureInfo.InvariantCulture, "Algorithmeference '{0}' already exists", algorithmName));

            IXidMLNode rootNode = GetRootXidMLNode();

            ProcessLocationContext locationContext = GetProcessLocationContext(this);

            string xml = string.Format("<Algorithm><AlgorithmReference>{0}</AlgorithmReference></Algorithm>", algorithmName);

            rootNode.AppendXMLTree(xml);
            Update(locationContext);
        }

        /// <summary>
        /// Appends to an existing Algorithm with this Mode if there is one. Otherwise a new
        /// Algorithm element with this Mode holds it.
        /// </summary>
        public void AddAlgorithmReference(string algorithmName, string mode)
        {
            if (!IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "This method was only introduced in XidML-3.1.0"));

            if (string.IsNullOrEmpty(algorithmName))
                throw new ArgumentNullException("algorithmName", "Need to provide an 'algorithmName' parameter");

            if (string.IsNullOrEmpty(mode))
                throw new ArgumentNullException("mode", "Need to provide a 'mode' parameter");

            if (GetAlgorithmReferenceNodeUsingNameAndMode(algorithmName, mode) != null)
                throw new AlgorithmReferenceAlreadyExistsException(string.Format(
                    CultureInfo.InvariantCulture, "Algorithmeference '{0}' with mode '{1}' already exists", algorithmName, mode));

            // Example: if <Algorithm
            // Mode='M1'><AlgorithmReference>A</AlgorithmReference></Algorithm> exists, adding B
            // for M1 puts a second AlgorithmReference into that same element.
            IXidMLNode algorithmNode = GetAlgorithmNodeUsingModeName(mode);
            if (algorithmNode != null)
            {
                algorithmNode.AppendChild("AlgorithmReference", algorithmName);
            }
            else
            {
                // A new Algorithm element, so the references of an Algorithm with another Mode or
                // with none keep theirs.
                RootXidMLNode.AppendXMLTree(string.Format("<Algorithm Mode='{0}'><AlgorithmReference>{1}</AlgorithmReference></Algorithm>", mode, algorithmName));
            }
            // Update runs without a precomputed context, so the delegate sees the location after
            // the change, unlike the one-argument overload.
            Update();
        }

        /// <summary>
        /// Every pair gets its own new Algorithm element, even when one with the same Mode exists,
        /// unlike the two-argument AddAlgorithmReference. Example: (A, M1) then (B, M1) give two
        /// Algorithm elements with Mode M1. As with packages, a throw part-way leaves earlier
        /// appends in place without an Update.
        /// </summary>
        public void AddAlgorithmReferences(IList<Tuple<string, string>> algorithmModeList)
        {
            if (!IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "The method 'AddAlgorithmReferences(IList<Tuple<string, string>> packageModeList)' was only introduced in XidML-3.1.0"));

            if (algorithmModeList == null)
                throw new ArgumentNullException(string.Format(CultureInfo.InstalledUICulture, "algorithmModeList argument required"));

            foreach (var algorithmMode in algorithmModeList)
            {
                var name = algorithmMode.Item1;
                var mode = algorithmMode.Item2;

                if (!string.IsNullOrEmpty(mode))
                {
                    if (GetAlgorithmReferenceNodeUsingNameAndMode(name, mode) != null)
                        throw new AlgorithmReferenceAlreadyExistsException(
                            string.Format(CultureInfo.InvariantCulture, 
                            "An algorithn with the name '{0}' and mode '{1}' is already referenced", name, mode));

                    string xml = string.Format("<Algorithm Mode='{0}'><AlgorithmReference>{1}</AlgorithmReference></Algorithm>", mode, name);
                    RootXidMLNode.AppendXMLTree(xml);
                    continue;
                }
                else
                {
                    if (GetAlgorithmReferenceNodeWithNoMode(name) != null)
                        throw new AlgorithmReferenceAlreadyExistsException(
                            string.Format(CultureInfo.InvariantCulture, 
                            "An algorithm with the name '{0}' and no mode is already referenced", name));

                    string xml = string.Format("<Algorithm><AlgorithmReference>{0}</AlgorithmReference></Algorithm>", name);
                    RootXidMLNode.AppendXMLTree(xml);
                    continue;
                }
            }
            Update();
        }
        /// <summary>
        /// Returns the first Algorithm element with this Mode, or null.
        /// </summary>
        private IXidMLNode GetAlgorithmNodeUsingModeName(string mode)
        {
            string xPath = string.Format("./Algorithm[@Mode='{0}']", mode);
            return GetRootXidMLNode().SelectSingleNode(xPath);
        }

        /// <summary>
        /// Works on the plain Algorithm that holds this reference. The duplicate test looks only at
        /// that element's inputs, and GetOrCreateAlgorithmInputsNode creates the element when it is
        /// missing. The context is taken before any change.
        /// </summary>
        public void AddAlgorithmInputArgument(string algorithmName, string argumentName, string parameterReference)
        {
            if (!IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "This method was only introduced in XidML-3.1.0"));

            if (string.IsNullOrEmpty(algorithmName))
                throw new ArgumentNullException("algorithmName", "Need to provide an 'algorithmName' parameter");
            if (string.IsNullOrEmpty(argumentName))
                throw new ArgumentNullException("argumentName", "Need to provide an 'argumentName' parameter");
            if (string.IsNullOrEmpty(parameterReference))
                throw new ArgumentNullException("parameterReference", "Need to provide an 'parameterReference' parameter");

            IXidMLNode n = GetInputArgumentNameNodeUsingAlgorithmNameOnly(algorithmName, argumentName);
            if (n != null)
                throw new ArgumentNameAlreadyExistsException(string.Format(
                    CultureInfo.InvariantCulture, "The input argument '{0}' for algorithm reference '{1}' already esists", argumentName, algorithmName));

            IXidMLNode rootNode = GetRootXidMLNode();
            ProcessLocationContext locationContext = GetProcessLocationContext(this);
            IXidMLNode inputsNode = GetOrCreateAlgorithmInputsNode(algorithmName);
            if (inputsNode != null)
            {
                // Example: argument X with parameter reference P gives
                // <Input><ArgumentName>X</ArgumentName><ParameterReference>P</ParameterReference></Input>,
                // appended to Inputs.
                string xmlInput = string.Format("<Input>", algorithmName);
                xmlInput += string.Format("<ArgumentName>{0}</ArgumentName>", argumentName);
                xmlInput += string.Format("<ParameterReference>{0}</ParameterReference>", parameterReference);
                xmlInput += string.Format("</Input>");
                inputsNode.AppendXMLTree(xmlInput);
            }
            
            Update(locationContext);
        }

        private IXidMLNode GetOrCreateAlgorithmInputsNode(string algorithmName, string mode = "")
        {
            IXidMLNode rootNode = GetRootXidMLNode();

            bool containsMode = !string.IsNullOrEmpty(mode);

            string xPath = "./Algorithm[";

            if(containsMode)
                xPath += string.Format("@Mode='{0}'", mode);
            else
                xPath += string.Format("not(@Mode)");


            IXidMLNode inputsNode = null;
            xPath += string.Format(" and AlgorithmReference ='{0}']", algorithmName);
            IXidMLNode algorithmNode = rootNode.SelectSingleNode(xPath); 
            
            if (algorithmNode == null)
            {
                algorithmNode = rootNode.AppendChild("Algorithm");
                if (algorithmNode == null)
                    throw new XidMLProcessingException(
                        string.Format(CultureInfo.InvariantCulture,
                        "Could not create 'Algorithm' element"));
                
            if (containsMode)
                    algorithmNode.AddAttribute("Mode", mode);
                algorithmNode.AppendChild("AlgorithmReference", algorithmName);
                inputsNode = algorithmNode.AppendChild("Inputs");
            }
            else
            {
                inputsNode = algorithmNode.SelectSingleNode("./Inputs");
                if (inputsNode == null)
                {
                    inputsNode = algorithmNode.AppendChild("Inputs");
                }
            }
            return inputsNode;
        }

        /// <summary>
        /// Mirror of GetOrCreateAlgorithmInputsNode for the Outputs child, with the same matching
        /// and creation rules.
        /// </summary>
        private IXidMLNode GetOrCreateAlgorithmOutputsNode(string algorithmName, string mode = "")
        {
            IXidMLNode rootNode = GetRootXidMLNode();

            bool containsMode = !string.IsNullOrEmpty(mode);

            string xPath = "./Algorithm[";

            if (containsMode)
                xPath += string.Format("@Mode='{0}'", mode);
            else
                xPath += string.Format("not(@Mode)");


            IXidMLNode outputsNode = null;
            xPath += string.Format(" and AlgorithmReference ='{0}']", algorithmName);
            IXidMLNode algorithmNode = rootNode.SelectSingleNode(xPath);

            if (algorithmNode == null)
            {
                algorithmNode = rootNode.AppendChild("Algorithm");
                if (algorithmNode == null)
                    throw new XidMLProcessingException(
                        string.Format(CultureInfo.InvariantCulture,
                        "Could not create 'Algorithm' element"));
                
                if (containsMode)
                    algorithmNode.AddAttribute("Mode", mode);
                algorithmNode.AppendChild("AlgorithmReference", algorithmName);
                outputsNode = algorithmNode.AppendChild("Outputs");
            }
            else
            {
                outputsNode = algorithmNode.SelectSingleNode("./Outputs");
                if (outputsNode == null)
                {
                    outputsNode = algorithmNode.AppendChild("Outputs");
                }
            }
            return outputsNode;
        }

        /// <summary>
        /// Moded form. The duplicate test and the Inputs lookup are both limited to the Algorithm
        /// with this Mode that holds the reference, so the same argument name may exist once per
        /// mode.
        /// </summary>
        public void AddAlgorithmInputArgument(string algorithmName,string mode, string argumentName, string parameterReference)
        {
            if (!IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "This method was only introduced in XidML-3.1.0"));

            if (string.IsNullOrEmpty(algorithmName))
                throw new ArgumentNullException("algorithmName", "Need to provide an 'algorithmName' parameter");
            if (string.IsNullOrEmpty(mode))
                throw new ArgumentNullException("mode", "Need to provide a 'mode' parameter");
            if (string.IsNullOrEmpty(argumentName))
                throw new ArgumentNullException("argumentName", "Need to provide an 'argumentName' parameter");
            if (string.IsNullOrEmpty(parameterReference))
                throw new ArgumentNullException("parameterReference", "Need to provide an 'parameterReference' parameter");

            IXidMLNode n = GetInputArgumentNameNodeUsingAlgorithmNameAndMode(algorithmName, mode, argumentName);
            if (n != null)
                throw new ArgumentNameAlreadyExistsException(string.Format(
                    CultureInfo.InvariantCulture, "The input argument '{0}' for mode '{1}' already esists", argumentName, mode));

            IXidMLNode rootNode = GetRootXidMLNode();
            ProcessLocationContext locationContext = GetProcessLocationContext(this);
            IXidMLNode inputsNode = GetOrCreateAlgorithmInputsNode(algorithmName, mode);
            if (inputsNode != null)
            {
                string xmlInput = string.Format("<Input>", algorithmName);
                xmlInput += string.Format("<ArgumentName>{0}</ArgumentName>", argumentName);
                xmlInput += string.Format("<ParameterReference>{0}</ParameterReference>", parameterReference);
                xmlInput += string.Format("</Input>");
                inputsNode.AppendXMLTree(xmlInput);
            }

            Update(locationContext);
        }

        /// <summary>
        /// Deletes the Input that holds the argument, under the Algorithm with no Mode that holds
        /// this reference.
        /// </summary>
        public void RemoveAlgorithmInputArgumentWithNoMode(string algorithmName, string argumentName)
        {
            if (!IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "This method was only introduced in XidML-3.1.0"));

            IXidMLNode inputArgumentNode = GetInputArgumentNameNodeUsingAlgorithmNameOnly(algorithmName, argumentName);
            if (inputArgumentNode == null)
                throw new NonExistentAlgorithmInputArgumentException(
                    string.Format("Input argument '{0}' does not exist", argumentName));

            ProcessLocationContext locationContext = GetProcessLocationContext(this);
            // The parent of the ArgumentName is the Input element, so the whole Input, with its
            // ParameterReference, is deleted. The Inputs element stays even if it becomes empty.
            inputArgumentNode.ParentNode.DeleteSelf();
            Update(locationContext);
        }

        /// <summary>
        /// Deletes the Input that holds the argument, under the Algorithm with this Mode that holds
        /// this reference.
        /// </summary>
        public void RemoveAlgorithmInputArgumentWithMode(string algorithmName, string mode, string argumentName)
        {
            // No checks of its own: the lookup method rejects V3_0_0 and V3_0_1 and empty
            // arguments, so those exceptions come from there.
            IXidMLNode inputArgumentNode = GetInputArgumentNameNodeUsingAlgorithmNameAndMode(algorithmName, mode, argumentName);
            if (inputArgumentNode == null)
                throw new NonExistentAlgorithmInputArgumentException(
                    string.Format("Input argument '{0}' on algorithm '{1}' with mode '{2}' does not exist",
                    argumentName, algorithmName, mode));

            ProcessLocationContext locationContext = GetProcessLocationContext(this);
            inputArgumentNode.ParentNode.DeleteSelf();
            Update(locationContext);
        }

        /// <summary>
        /// Plain-Algorithm form. The duplicate test and the Outputs lookup use the Algorithm
        /// without a Mode that holds this reference, which is created when missing.
        /// </summary>
        public void AddAlgorithmOutputArgument(string algorithmName, string argumentName, string parameterReference)
        {
            if (!IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "This method was only introduced in XidML-3.1.0"));

            if (string.IsNullOrEmpty(algorithmName))
                throw new ArgumentNullException("algorithmName", "Need to provide an 'algorithmName' parameter");
            if (string.IsNullOrEmpty(argumentName))
                throw new ArgumentNullException("argumentName", "Need to provide an 'argumentName' parameter");

            IXidMLNode n = GetOutputArgumentNameNodeUsingAlgorithmNameOnly(algorithmName, argumentName);
            if (n != null)
                throw new ArgumentNameAlreadyExistsException(string.Format(
                    CultureInfo.InvariantCulture, "The output argument '{0}' for algorithm reference '{1}' already exists", argumentName, algorithmName));

            IXidMLNode rootNode = GetRootXidMLNode();
            ProcessLocationContext locationContext = GetProcessLocationContext(this);
            IXidMLNode outputsNode = GetOrCreateAlgorithmOutputsNode(algorithmName);
            if (outputsNode != null)
            {
                string xmlInput = string.Format("<Output>", algorithmName);
                xmlInput += string.Format("<ArgumentName>{0}</ArgumentName>", argumentName);
                xmlInput += string.Format("<ParameterReference>{0}</ParameterReference>", parameterReference);
                xmlInput += string.Format("</Output>");
                outputsNode.AppendXMLTree(xmlInput);
            }

            Update(locationContext);
        }

        /// <summary>
        /// Deletes the Output that holds the argument. The exception type and message say "input".
        /// </summary>
        public void RemoveAlgorithmOutputArgumentWithNoMode(string algorithmName, string argumentName)
        {
            if (!IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "This method was only introduced in XidML-3.1.0"));

            if (string.IsNullOrEmpty(algorithmName))
                throw new ArgumentNullException("algorithmName", "Need to provide an 'algorithmName' parameter");

            if (string.IsNullOrEmpty(argumentName))
                throw new ArgumentNullException("argumentName", "Need to provide an 'argumentName' parameter");

            IXidMLNode outputArgumentNode = GetOutputArgumentNameNodeUsingAlgorithmNameOnly(algorithmName, argumentName);
            if (outputArgumentNode != null)
            {
                ProcessLocationContext locationContext = GetProcessLocationContext(this);
                // Deleting the parent of the ArgumentName removes the whole Output element.
                outputArgumentNode.ParentNode.DeleteSelf();
                Update(locationContext);
            }
            else
            {
                throw new NonExistentAlgorithmInputArgumentException(
                    string.Format("Input argument '{0}' does not exist", argumentName));
            }
        }

        /// <summary>
        /// Moded mirror of the input form. The duplicate test and the Outputs lookup are limited to
        /// the Algorithm with this Mode, created with that Mode when missing.
        /// </summary>
        public void AddAlgorithmOutputArgument(string algorithmName, string mode, string argumentName, string parameterReference)
        {
            if (!IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "This method was only introduced in XidML-3.1.0"));

            if (string.IsNullOrEmpty(algorithmName))
                throw new ArgumentNullException("algorithmName", "Need to provide an 'algorithmName' parameter");
            if (string.IsNullOrEmpty(mode))
                throw new ArgumentNullException("mode", "Need to provide a 'mode' parameter");
            if (string.IsNullOrEmpty(argumentName))
                throw new ArgumentNullException("argumentName", "Need to provide an 'argumentName' parameter");
            if (string.IsNullOrEmpty(parameterReference))
                throw new ArgumentNullException("parameterReference", "Need to provide an 'parameterReference' parameter");

            IXidMLNode n = GetOutputArgumentNameNodeUsingAlgorithmNameAndMode(algorithmName, mode, argumentName);
            if (n != null)
                throw new ArgumentNameAlreadyExistsException(string.Format(
                    CultureInfo.InvariantCulture, "The output argument '{0}' for mode '{1}' and algorithm '{2}' already esists", argumentName, mode, algorithmName));

            IXidMLNode rootNode = GetRootXidMLNode();
            ProcessLocationContext locationContext = GetProcessLocationContext(this);
            IXidMLNode outputsNode = GetOrCreateAlgorithmOutputsNode(algorithmName, mode);
            if (outputsNode != null)
            {
                string xmlInput = string.Format("<Output>", algorithmName);
                xmlInput += string.Format("<ArgumentName>{0}</ArgumentName>", argumentName);
                xmlInput += string.Format("<ParameterReference>{0}</ParameterReference>", parameterReference);
                xmlInput += string.Format("</Output>");
                outputsNode.AppendXMLTree(xmlInput);
            }

            Update(locationContext);
        }

        /// <summary>
        /// Deletes the Output that holds the argument, under the Algorithm with this Mode.
        /// </summary>
        public void RemoveAlgorithmOutputArgumentWithMode(string algorithmName, string mode, string argumentName)
        {
            if (!IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "This method was only introduced in XidML-3.1.0"));

            if (string.IsNullOrEmpty(algorithmName))
                throw new ArgumentNullException("algorithmName", "Need to provide an 'algorithmName' parameter");
            if (string.IsNullOrEmpty(mode))
                throw new ArgumentNullException("mode", "Need to provide a 'mode' parameter");
            if (string.IsNullOrEmpty(argumentName))
                throw new ArgumentNullException("argumentName", "Need to provide an 'argumentName' parameter");

            IXidMLNode outputArgumentNode = GetOutputArgumentNameNodeUsingAlgorithmNameAndMode(algorithmName, mode, argumentName);
            if (outputArgumentNode != null)
            {
                ProcessLocationContext locationContext = GetProcessLocationContext(this);
                // Removes the whole Output element; an empty Outputs element is left behind.
                outputArgumentNode.ParentNode.DeleteSelf();
                Update(locationContext);
            }
            else
            {
                throw new NonExistentAlgorithmInputArgumentException(
                    string.Format("Output argument '{0}' on algorithm '{1}' with mode '{2}' does not exist", 
                    argumentName, algorithmName, mode));
            }
        }

        /// <summary>
        /// The same range deletion as removeAllPackageReferences, applied to Algorithm elements, so
        /// their references, inputs and outputs go too.
        /// </summary>
        public void removeAllAlgorithms()
        {
            if (!IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "This method was only introduced in XidML-3.1.0"));

            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(Navigator);

            var firstNode = Navigator.SelectSingleNode("./Algorithm[1]");
            var lastNode = Navigator.SelectSingleNode("./Algorithm[last()]");
            if (firstNode != null && lastNode != null)
            {
                Navigator.MoveTo(firstNode);
                Navigator.DeleteRange(lastNode);
            }

            navigatorHelper.ResetState(Navigator);

            Update();
        }
       
        /// <summary>
        /// Deletes only the AlgorithmReference node. Its Algorithm element, with any Inputs and
        /// Outputs, stays in the document.
        /// </summary>
        public void RemoveAlgorithmReference(string algorithmName)
        {
            if (!IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "This method was only introduced in XidML-3.1.0"));

            if (string.IsNullOrEmpty(algorithmName))
                throw new ArgumentNullException("algorithmName", "Need to provide an 'algorithmName' parameter");

            IXidMLNode algorithmReferenceNode = GetAlgorithmReferenceNodeWithNoMode(algorithmName);
            if (algorithmReferenceNode == null)
                throw new NonExistentAlgorithmReferenceException(
                    string.Format(CultureInfo.InvariantCulture, "The algorithm reference'{0}' and node Mode attribute does not exist", algorithmName));

            algorithmReferenceNode.DeleteSelf();
            Update();
        }

        /// <summary>
        /// Moded counterpart. As in the plain form, the containing Algorithm element is kept.
        /// </summary>
        public void RemoveAlgorithmReference(string algorithmName, string mode)
        {
            if (!IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "This method was only introduced in XidML-3.1.0"));
            if (string.IsNullOrEmpty(algorithmName))
                throw new ArgumentNullException("algorithmName", "Need to provide an 'algorithmName' parameter");
            if (string.IsNullOrEmpty(mode))
                throw new ArgumentNullException("mode", "Need to provide a 'mode' parameter");

            IXidMLNode algorithmReferenceNode = GetAlgorithmReferenceNodeUsingNameAndMode(algorithmName, mode);
            if (algorithmReferenceNode == null)
                throw new NonExistentAlgorithmReferenceException(string.Format(
                    CultureInfo.InvariantCulture, "The algorithm reference '{0}' with mode '{1}' does not exist", algorithmName, mode));

            algorithmReferenceNode.DeleteSelf();
            Update();
        }

        /// <summary>
        /// Pairs with no match are skipped. Only reference nodes are deleted, and their Algorithm
        /// elements stay.
        /// </summary>
        public void RemoveAlgorithmReferences(IList<Tuple<string, string>> algorithmModeList)
        {
            if (!IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "Method was only introduced in XidML-3.1.0"));

            if (algorithmModeList == null)
                throw new ArgumentNullException(
                    string.Format(CultureInfo.InstalledUICulture,
                    "algorithmModeList argument required"));

            foreach (var algorithmMode in algorithmModeList)
            {
                IXidMLNode n = null;
                if (!string.IsNullOrEmpty(algorithmMode.Item2))
                {
                    n = GetAlgorithmReferenceNodeUsingNameAndMode(algorithmMode.Item1, algorithmMode.Item2);
                    if (n != null)
                    {
                        n.DeleteSelf();
                    }
                }
                else
                {
                    n = GetAlgorithmReferenceNodeWithNoMode(algorithmMode.Item1);
                    if (n != null)
                    {
                        n.DeleteSelf();
                    }
                }
            }
            Update();
        }

        /// <summary>
        /// Checks plain Algorithm elements only. Unlike PackageReferenceExists(name), it is
        /// version-guarded even without a mode.
        /// </summary>
        public bool AlgorithmReferenceExists(string algorithmName)
        {
            if (!IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "This method was only introduced in XidML-3.1.0"));

            if (string.IsNullOrEmpty(algorithmName))
                throw new ArgumentNullException("algorithmName", "Need to provide an 'algorithmName' parameter");

            return GetAlgorithmReferenceNodeWithNoMode(algorithmName) != null;
        }

        public bool AlgorithmReferenceExists(string algorithmName, string mode)
        {
            if (!IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "This method was only introduced in XidML-3.1.0"));

            if (string.IsNullOrEmpty(algorithmName))
                throw new ArgumentNullException("algorithmName", "Need to provide an 'algorithmName' parameter");

            if (string.IsNullOrEmpty(mode))
                throw new ArgumentNullException("mode", "Need to provide a 'mode' parameter");

            return GetAlgorithmReferenceNodeUsingNameAndMode(algorithmName, mode) != null;
        }

        /// <summary>
        /// Same query as GetAlgorithmReferenceNodeWithNoModeUsingName, plus the empty-name check.
        /// </summary>
        private IXidMLNode GetAlgorithmReferenceNodeWithNoMode(string algorithmName)
        {
            if (string.IsNullOrEmpty(algorithmName))
                throw new ArgumentNullException("algorithmName", "Need to provide an 'algorithmName' parameter");

            string xPath = string.Format("./Algorithm[not(@Mode)]/AlgorithmReference[.=\"{0}\"]", algorithmName);
            return GetRootXidMLNode().SelectSingleNode(xPath);
        }

        /// <summary>
        /// The version and argument checks here also guard RemoveAlgorithmInputArgumentWithMode,
        /// which calls this method without checks of its own.
        /// </summary>
        private IXidMLNode GetInputArgumentNameNodeUsingAlgorithmNameAndMode(string algorithmName, string mode, string argumentName)
        {
            if (!IsMethodIsSupportedInThisVersion(mXidMLVersion))
                throw new IncompatibleXidMLVersionException(
                    string.Format(CultureInfo.InvariantCulture,
                    "This method was only introduced in XidML-3.1.0"));

            if (string.IsNullOrEmpty(algorithmName))
                throw new ArgumentNullException("algorithmName", "Need to provide an 'algorithmName' parameter");
            if (string.IsNullOrEmpty(mode))
                throw new ArgumentNullException("mode", "Need to provide a 'mode' parameter");
            if (string.IsNullOrEmpty(argumentName))
                throw new ArgumentNullException("argumentName", "Need to provide an 'argumentName' parameter");

            // Example: mode M1, algorithm A and argument X select ./Algorithm[@Mode='M1' and
            // AlgorithmReference ='A']/Inputs/Input/ArgumentName[.='X'].
            IXidMLNode node = GetRootXidMLNode().SelectSingleNode(string.Format(
                "./Algorithm[@Mode='{0}' and AlgorithmReference ='{1}']/Inputs/Input/ArgumentName[.='{2}']", mode, algorithmName, argumentName));
            return node;
        }

        private IXidMLNode GetInputArgumentNameNodeUsingAlgorithmNameOnly(string algorithmName, string argumentName)
        {
            if (string.IsNullOrEmpty(algorithmName))
                throw new ArgumentNullException("algorithmName", "Need to provide an 'algorithmName' parameter");
            if (string.IsNullOrEmpty(argumentName))
                throw new ArgumentNullException("argumentName", "Need to provide an 'argumentName' parameter");

            IXidMLNode node = GetRootXidMLNode().SelectSingleNode(string.Format(
                "./Algorithm[not(@Mode) and AlgorithmReference ='{0}']/Inputs/Input/ArgumentName[.='{1}']", algorithmName, argumentName));
            return node;
        }
        private IXidMLNode GetOutputArgumentNameNodeUsingAlgorithmNameOnly(string algorithmName, string argumentName)
        {
            if (string.IsNullOrEmpty(algorithmName))
                throw new ArgumentNullException("algorithmName", "Need to provide an 'algorithmName' parameter");
            if (string.IsNullOrEmpty(argumentName))
                throw new ArgumentNullException("argumentName", "Need to provide an 'argumentName' parameter");

            IXidMLNode node = GetRootXidMLNode().SelectSingleNode(string.Format(
                "./Algorithm[not(@Mode) and AlgorithmReference ='{0}']/Outputs/Output/ArgumentName[.='{1}']", algorithmName, argumentName));
            return node;
        }

        private IXidMLNode GetOutputArgumentNameNodeUsingAlgorithmNameAndMode(string algorithmName, string mode, string argumentName)
        {
            if (string.IsNullOrEmpty(algorithmName))
                throw new ArgumentNullException("algorithmName", "Need to provide an 'algorithmName' parameter");

            if (string.IsNullOrEmpty(argumentName))
                throw new ArgumentNullException("argumentName", "Need to provide an 'argumentName' parameter");

            IXidMLNode node = GetRootXidMLNode().SelectSingleNode(string.Format(
                "./Algorithm[@Mode='{0}' and AlgorithmReference ='{1}']/Outputs/Output/ArgumentName[.='{2}']", mode, algorithmName, argumentName));
            return node;
        }

        /// <summary>
        /// Double quotes delimit the values in this path, where the argument lookups use single
        /// quotes.
        /// </summary>
        private IXidMLNode GetAlgorithmReferenceNodeUsingNameAndMode(string algorithmName, string mode)
        {
            string xPath = string.Format("./Algorithm[@Mode=\"{0}\"]/AlgorithmReference[.=\"{1}\"]", mode, algorithmName);
            return GetRootXidMLNode().SelectSingleNode(xPath);
        }

        private IXidMLNode GetAlgorithmReferenceNodeWithNoModeUsingName(string algorithmName)
        {
            string xPath = string.Format("./Algorithm[not(@Mode)]/AlgorithmReference[.=\"{0}\"]", algorithmName);
            return GetRootXidMLNode().SelectSingleNode(xPath);
        }

        /// <summary>
        /// Every AlgorithmReference text across all modes, with repeats kept.
        /// </summary>
        public IList<string> AlgorithmReferences
        {
            get
            {
                return GetAlgorithmReferencesWithMode();
            }
        }

        /// <summary>
        /// No version check. An empty mode lists references from all Algorithm elements; a given
        /// mode filters by the Mode of the containing element.
        /// </summary>
        public IList<string> GetAlgorithmReferencesWithMode(string mode ="")
        {
            IList<string> list = new List<string>();
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(Navigator);
            
            string xPath = string.Format("./Algorithm");
            
            if (!string.IsNullOrEmpty(mode))
                xPath += string.Format(@"[@Mode='{0}']", mode);
            
            xPath += string.Format("/AlgorithmReference");

            XPathNodeIterator nodes = Navigator.Select(xPath);
            while (nodes.MoveNext())
            {
                if (!string.IsNullOrEmpty(nodes.Current.Value))
                    list.Add(nodes.Current.Value);
            }
            navigatorHelper.ResetState(Navigator);
            return list;
        }

		/// <summary>
		/// True from V3_1_0 on.
		/// </summary>
		public bool SupportsModes => mXidMLVersion >= SupportedXidMLVersions.V3_1_0;
  
        #endregion implementation of IAlgorithms Methods

		#region private Get methods
        private bool GetHasValueVendorName()
        {
            return GetRootXidMLNode().NodeExists("./@VendorName");
        }

        /// <summary>
		/// Sets the value of VendorName attribute
		/// </summary>
		protected void SetVendorName(string value)
		{
			// Taken before the change, so the delegate is given the old vendor name.
			ProcessLocationContext locationContext = GetProcessLocationContext(this);
			
			// Set vendorName to null remove vendor name attribute, if it exists
			if ((value == null) && GetRootXidMLNode().NodeExists("./@VendorName"))
			{
				GetRootXidMLNode().RemoveAttribute("VendorName");
			}
			else
			{
				// An existing attribute is edited in place; otherwise one is added.
				IXidMLNode vendorNameNode = GetVendorNameNode();
				
				if (vendorNameNode != null)
				{
					vendorNameNode.Value = value;
				}
				else
				{
					GetRootXidMLNode().AddAttribute("VendorName", value);
				}
			}
            Update(locationContext);
        }

		/// <summary>
		/// Gets the value of VendorName attribute
		/// </summary>
		protected string GetVendorName()
		{
			string vendorName = null;

			IXidMLNode vendorNameNode = GetVendorNameNode();
			
			if (vendorNameNode != null)
				vendorName = vendorNameNode.Value;

			return vendorName;
		}

        /// <summary>
		/// Get a process's vendorName node
		/// </summary>
		private IXidMLNode GetVendorNameNode()
		{
			// The path is relative to the root node, so this is the Process element's own
			// attribute.
			return GetRootXidMLNode().SelectSingleNode("@VendorName");
		}

		/// <summary>
		/// Each Setting is parsed from its node's outer XML into a standalone object keyed by name.
		/// Edits reach the document through the delegate attached by DoSettingHousekeeping.
		/// </summary>
		protected ISettingCollection GetSettings()
		{
            SettingCollection settings = new SettingCollection();
			
			XPathNavigator navigator = GetXPathNavigator();
			XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
			navigatorHelper.SaveState(navigator);

            const string XPATH = "./Settings/Setting";
            XPathNodeIterator nodes = navigator.Select(XPATH);
			while (nodes.MoveNext())
			{
				Setting setting = new Setting(nodes.Current.OuterXml);

                DoSettingHousekeeping(setting);
				settings.Add(setting.Name, setting);
			}
			
			navigatorHelper.ResetState(navigator);
			return settings;
		}

		/// <summary>
		/// Replaces the first Setting whose Name child equals the object's current name with the
		/// object's node. If no node has that name, XidMLProcessingException is thrown with the
		/// XPath itself as its message.
		/// </summary>
		protected virtual void UpdateSetting(ISetting setting)
		{
			if (setting == null)
				throw new ArgumentNullException("setting");

			IXidMLNode rootNode = GetRootXidMLNode();
			IXidMLNode newSettingXidMLNode = ((Setting)setting).GetRootXidMLNode();
			string xPath = string.Format("./Settings/Setting[Name[.=\"{0}\"]]", setting.Name);
			IXidMLNode currentSettingNode = rootNode.SelectSingleNode(xPath);

            if (currentSettingNode != null)
            {
                currentSettingNode.ReplaceSelf(newSettingXidMLNode);
                Update();
            }
            else
            {
                throw new XidMLProcessingException(string.Format(
                    CultureInfo.InvariantCulture, xPath));
			}
		}

		/// <summary>
		/// Delegate target for parameter references: name is the old name, and the object holds the
		/// new state. Example: renaming P1 to P2 fails when a reference P2 already exists, while
		/// keeping the name P1 skips that test. The matched node is swapped for the object's node,
		/// then the owner is notified.
		/// </summary>
		internal void UpdateParameterReference(string name, IParameterReference parameterReference)
		{
			if (parameterReference == null)
				throw new ArgumentNullException("parameterReferecne");
			if (GetParameterReferenceNodeUsingName(name) == null)
					throw new NonExistentParameterReferenceException(
						string.Format(CultureInfo.InvariantCulture, "Parameter '{0}' does not appear to exist", name));

			if (name != parameterReference.Name && GetParameterReferenceNodeUsingName(parameterReference.Name) != null)
					throw new ParameterReferenceAlreadyExistsException(
						string.Format(CultureInfo.InvariantCulture, "Parameter '{0}' already exists", parameterReference.Name));

			IXidMLNode parameterReferenceNewNode = ((ParameterReference)parameterReference).GetRootXidMLNode();
			string xPath = string.Format("./Parameters/ParameterReference[.=\"{0}\"]", name);
			
			IXidMLNode currentParameterReferenceNode = GetRootXidMLNode().SelectSingleNode(xPath);
			
			if (currentParameterReferenceNode != null)
			{
				currentParameterReferenceNode.ReplaceSelf(parameterReferenceNewNode);
			}
            else
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, xPath));
			}

            Update();
        }

		/// <summary>
		/// Instances are added first, then references resolved through the parent file.
		/// </summary>
		protected IParameterCollection GetParameters()
		{
			ParameterCollection parameters = new ParameterCollection();
			
			// Add instance parameter objects to parameters collection
			IParameterCollection instances = GetInstanceParameters();
            foreach (IParameter instance in instances)
				parameters.Add(instance.Name, instance);
			
			// Add referenced parameter objects to parameters collection
			IParameterCollection localReferences = GetReferencedParameters();
            foreach (var pr in localReferences)
				parameters.Add(pr.Name, pr);

			return parameters;
		}

		protected IParameterCollection GetInstanceParameters_OLD()
		{
			ParameterCollection instanceParameters = new ParameterCollection();

			XPathNavigator navigator = GetXPathNavigator();

			XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
			navigatorHelper.SaveState(navigator);

            const string XPATH = "./Parameters/Parameter";
            XPathNodeIterator nodes = navigator.Select(XPATH);
			while (nodes.MoveNext())
			{
				Parameter instanceParameter = new Parameter(nodes.Current.OuterXml);

				DoParameterHousekeeping(instanceParameter);
				instanceParameters.Add(instanceParameter.Name, instanceParameter);
			}
			
			navigatorHelper.ResetState(navigator);
			return instanceParameters;
		}

		/// <summary>
		/// With a parent file, each Parameter's Name attribute selects the file's shared object.
		/// Names the file does not know are skipped, and a name repeated in this process throws.
		/// Without a parent file, each node is parsed into a new Parameter. The capacity is preset
		/// from the node count.
		/// </summary>
		protected IParameterCollection GetInstanceParameters()
		{
            ParameterCollection parameters = null;

            XPathNavigator navigator = GetXPathNavigator();

            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(navigator);

            const string XPATH = "./Parameters/Parameter";
            XPathNodeIterator nodes = navigator.Select(XPATH);
            parameters = new ParameterCollection(nodes.Count);
			if (ParentXidMLFile != null)
			{
				while (nodes.MoveNext())
				{
                    string parameterName = nodes.Current.GetAttribute("Name", nodes.Current.NamespaceURI);
                    if (!string.IsNullOrEmpty(parameterName) && ParentXidMLFile.ParameterExists(parameterName))
					{
                        if (parameters.HasItem(parameterName))
                        {
                            throw new ParameterReferenceAlreadyExistsException(string.Format(CultureInfo.InvariantCulture,
                                "A parameter called '{0}' already exists or is already referenced in the package", parameterName));
                        }
                        IFtiComponent parameter = ParentXidMLFile.GetNamedParameter(parameterName);
                        DoParameterHousekeeping((IParameter)parameter);
                        parameters.Add(parameter.Name, (IParameter)parameter);
						}
					}
				}
				else
				{
					while (nodes.MoveNext())
					{
                    Parameter parameter = new Parameter(nodes.Current);

					DoParameterHousekeeping(parameter);
                    parameters.Add(parameter.Name, parameter);
					}
				}

            navigatorHelper.ResetState(navigator);
            return parameters;
        }

		/// <summary>
		/// Returns an empty collection without a parent file. References whose names the file does
		/// not know are skipped.
		/// </summary>
		protected IParameterCollection GetReferencedParameters()
		{
			ParameterCollection referencedParameters = new ParameterCollection();

			if (ParentXidMLFile != null)
			{
				XPathNavigator navigator = GetXPathNavigator();

                XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
				navigatorHelper.SaveState(navigator);

                const string XPATH = "./Parameters/ParameterReference";
                XPathNodeIterator nodes = navigator.Select(XPATH);
                while (nodes.MoveNext())
				{
                string parameterName = nodes.Current.Value;
                if (!string.IsNullOrEmpty(parameterName) && ParentXidMLFile.ParameterExists(parameterName))
						{
                        IFtiComponent parameter = ParentXidMLFile.GetNamedParameter(parameterName);
                        DoParameterHousekeeping((IParameter)parameter);
                        referencedParameters.Add(parameter.Name, (IParameter)parameter);
					}
				}
				navigatorHelper.ResetState(navigator);
			}
			return referencedParameters;
		}

		private IParameterReferenceCollection GetParameterReferences()
		{
			IParameterReferenceCollection parameterReferences = ParametersHelper.GetParameterReferences(GetRootXidMLNode());
            foreach (IParameterReference parameterReference in parameterReferences)
            {
                DoParameterReferenceHousekeeping(parameterReference);
            }
			return parameterReferences;
		}

		protected IPackagesCollection GetPackages()
		{
			PackagesCollection packages = new PackagesCollection();
			
			// Add referenced package objects to packages collection
			IPackagesCollection referencedPackages = GetReferencedPackages();
			foreach (IPackage rp in referencedPackages)
				packages.Add(rp);

			return packages;
		}

		/// <summary>
		/// De-duplicates through the dictionary keys. With no mode, every reference counts whatever
		/// its Mode. Example: P with M1, P with M2 and Q give P and Q.
		/// </summary>
		protected IList<string> GetPackagesReferences(string mode = "")
		{
            IDictionary<string, string> list = new Dictionary<string, string>();

			string xPath = "./PackageReference";

            if (!string.IsNullOrEmpty(mode))
                xPath += string.Format(@"[@Mode='{0}']", mode);

            XPathNodeIterator nodes = Navigator.Select(xPath);
            while (nodes.MoveNext())
			{
                if (!string.IsNullOrEmpty(nodes.Current.Value) && !list.ContainsKey(nodes.Current.Value))
                    list.Add(nodes.Current.Value, nodes.Current.Value);
			}
            return new List<string>(list.Keys);
        }

        /// <summary>
        /// Builds the path the same way as GetPackagesReferences, but each name must resolve in the
        /// parent file, and HasPackage keeps one object per name. No parent file gives an empty
        /// collection.
        /// </summary>
        protected IPackagesCollection GetReferencedPackages(string mode="")
		{
            PackagesCollection packages = new PackagesCollection();
			
			if (ParentXidMLFile != null)
			{
				XPathNavigator navigator = GetXPathNavigator();

                XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
				navigatorHelper.SaveState(navigator);

				string xPath = "./PackageReference";

                if(!string.IsNullOrEmpty(mode))
                    xPath += string.Format(@"[@Mode='{0}']",mode);

                XPathNodeIterator nodes = navigator.Select(xPath);
                while (nodes.MoveNext())
				{
                string packageName = nodes.Current.Value;
                if (!string.IsNullOrEmpty(packageName) && ParentXidMLFile.PackageExists(packageName) && !packages.HasPackage(packageName))
						{
                        IFtiComponent package = ParentXidMLFile.GetNamedPackage(packageName);
                        DoPackageHousekeeping((IPackage)package);
                        packages.Add((IPackage)package);
					}
				}
				navigatorHelper.ResetState(navigator);
			}
			return packages;
		}

		#region housekeeping methods
		/// <summary>
		/// Assigns rather than adds, so any earlier delegate on the setting is replaced, unlike the
		/// -= and += used for parameters.
		/// </summary>
		private void DoSettingHousekeeping(ISetting setting)
		{
			((Setting)setting).UpdateDelegate = new Instrument.SettingUpdateDelegate(UpdateSettingDelegate);
		}

		/// <summary>
		/// Performs 'housekeeping' on the specified parameter including:
		/// * assignment of update delegate.
		/// </summary>
		/// <param name="parameter">parameter object</param>
		private void DoParameterHousekeeping(IParameter parameter)
        {
            // The handler is taken off first, so reading the shared parameters again adds no second one.
            ((Parameter)parameter).UpdateDelegate -= new Instrument.ParameterUpdateDelegate(UpdateParameterDelegate);
            ((Parameter)parameter).UpdateDelegate += new Instrument.ParameterUpdateDelegate(UpdateParameterDelegate);
        }

		/// <summary>
		/// Performs 'housekeeping' on the specified parameter references including:
		/// * assignment of a parent component (if any).
		/// * assignment of update delegate.
		/// </summary>
		/// <param name="parameterReference"></param>
		private void DoParameterReferenceHousekeeping(IParameterReference parameterReference)
		{
			// The parent is stored only when there is one; the delegate is set either way.
			if (GetParentComponent() != null)
				((ParameterReference)parameterReference).StoreParentComponent(GetParentComponent());
			
			((ParameterReference)parameterReference).UpdateDelegate = new Instrument.ParameterReferenceUpdateDelegate(UpdateParameterReference);
		}

		private void DoPackageHousekeeping(IPackage package)
		{
        }
		#endregion housekeeping methods
		#endregion private Get methods

		#region private helper methods
		private IXidMLNode GetSettingsNode()
		{
			return GetOrCreateNode("Settings");
		}

		/// <summary>
		/// Returns the first child with that name, appending one if absent; a failed append throws.
		/// GetOrCreateElement below does the same.
		/// </summary>
		private IXidMLNode GetOrCreateNode(string nodeName)
		{
			IXidMLNode rootNode = GetRootXidMLNode();
			IXidMLNode node = rootNode.SelectSingleNode(string.Format("./{0}", nodeName));
			if (node == null)
			{
				node = rootNode.AppendChild(nodeName);
				if (node == null)
					throw new XidMLProcessingException(
						string.Format(CultureInfo.InvariantCulture, "Error processing XidML"));
			}
			return node;
		}

        /// <summary>
        /// Matches on the Name child element, not on an attribute.
        /// </summary>
        private IXidMLNode GetSettingNodeUsingName(string settingName)
        {
            return GetRootXidMLNode().SelectSingleNode(string.Format("./Settings/Setting[Name=\"{0}\"]", settingName));
        }

		private IXidMLNode GetParametersNode()
		{ 
			return GetOrCreateElement("Parameters"); 
		}

		/// <summary>
		/// Parameters are matched on their Name attribute, while references, below, are matched on
		/// their text.
		/// </summary>
		private IXidMLNode GetParameterNodeUsingName(string parameterName)
		{
			return GetRootXidMLNode().SelectSingleNode(string.Format("./Parameters/Parameter[@Name=\"{0}\"]", parameterName));
		}

		private IXidMLNode GetParameterReferenceNodeUsingName(string parameterName)
		{
			return GetRootXidMLNode().SelectSingleNode(string.Format("./Parameters/ParameterReference[.=\"{0}\"]", parameterName));
		}

        private IXidMLNode GetPackageReferenceNodeUsingName(string packageName)
        {
            return GetRootXidMLNode().SelectSingleNode(string.Format("./PackageReference[not(@Mode) and .=\"{0}\"]", packageName));
        }

        /// <summary>
        /// Both the Mode attribute and the element text must match.
        /// </summary>
        private IXidMLNode GetPackageReferenceNodeUsingNameAndMode(string packageName, string mode)
        {
            return GetRootXidMLNode().SelectSingleNode(string.Format("./PackageReference[@Mode='{0}' and .='{1}']", mode, packageName));
        }

		private IXidMLNode GetOrCreateElement(string nodeName)
		{
			IXidMLNode rootNode = GetRootXidMLNode();
			IXidMLNode parametersNode = rootNode.SelectSingleNode(string.Format("./{0}", nodeName));
			if (parametersNode == null)
			{
				parametersNode = rootNode.AppendChild(nodeName);
				if (parametersNode == null)
					throw new XidMLProcessingException(
						string.Format(CultureInfo.InvariantCulture, "Error processing XidML"));
			}
			return parametersNode;
		}

		#endregion private helper methods

		/// <summary>
		/// Describes where the process sits through one identifying name, in this order of
		/// preference: the first package reference, else the first parameter reference, else the
		/// first parameter instance. The vendor name is always set. Example: a process with package
		/// reference P and parameter reference R gives PackageReferenceName P and no parameter
		/// reference name.
		/// </summary>
		private ProcessLocationContext GetProcessLocationContext(IProcess process)
		{
			ProcessLocationContext locationContext = new ProcessLocationContext();

			// Set the VendorName
			locationContext.VendorName = process.VendorName;

			// Check for package
			if (process.PackageReferences.Count > 0)
			{
				// For now only supporting one package reference
				foreach (string item in process.PackageReferences)
			{
					locationContext.PackageReferenceName = item;
					break;
				}
			}
			// Check for parameter or parameter reference
			else if (process.ParameterReferences.Count > 0)
			{
				foreach (IParameterReference item in process.ParameterReferences)
				{
					// For now only supporting one parameter reference
					locationContext.ParameterReferenceName = item.Name;
					break;

				}
			}
			else if (process.ParameterInstances.Count > 0)
			{
				foreach (IParameter item in process.ParameterInstances)
				{
					locationContext.ParameterName = item.Name;
					break;
				}
			}
			else
			{
				locationContext.VendorName = process.VendorName;
			}
			return locationContext;
		}

		/// <summary>
		/// Computes the context from the current XML, which already includes the change.
		/// </summary>
		private void Update()
		{
			Update(GetProcessLocationContext(this));
		}

		/// <summary>
		/// With no delegate set, changes are made without any notification.
		/// </summary>
		private void Update(ProcessLocationContext locationContext)
		{
			if (UpdateDelegate != null)
				UpdateDelegate(this, locationContext);
		}
	}
}
