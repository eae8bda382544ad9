/*
 * Wraps one XML Instrument element and exposes its manufacturer details, settings, specifications,
 * parameters and parameter references, channels, channel groups, processes and nested child
 * instruments by running XPath queries against the element. Readers mostly build fresh wrapper
 * objects from the matching nodes. A housekeeping step then gives each wrapper this instrument as
 * its parent and hooks its update delegate to one of the Update… methods here. When a wrapper
 * changes, that method finds the matching node by name and replaces it with the wrapper's node.
 * Each edit made here ends by calling Update, which pushes the change upward through this
 * instrument's own delegate, the parent component's XML or the base class. Most readers save the
 * navigator position before querying and restore it afterwards, so the shared navigator is left
 * where it was.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Xml;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.Localization;
using IXVIVEL.XML;
using IXVIVEL.XidML.Parameters;
using ChannelCollection = IXVIVEL.XidML.Instrumentation.ChannelCollection;
using ChannelGroupCollection = IXVIVEL.XidML.Instrumentation.ChannelGroupCollection;
using InstrumentCollection = IXVIVEL.XidML.InstrumentCollection;

namespace IXVIVEL.XidML.Instrumentation
{
	/// <summary>
	/// Child wrappers built from OuterXml strings hold separate markup, so their edits reach this
	/// instrument only through the delegates wired in the Do…Housekeeping methods near the end of
	/// the class.
	/// </summary>
	internal class Instrument : FtiComponent, IInstrument
	{
		// constructors

		/// <summary>
		/// Create a new instrument
		/// </summary>
		internal Instrument(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base("Instrument", "", version)
		{
		}

		/// <summary>
		/// Create a new instrument from an XML string
		/// </summary>
		/// <param name="xml"></param>
		internal Instrument(string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(xml, version)
		{
		}

		/// <summary>
		/// Create a new instrument from an XPath navigator
		/// </summary>
		/// <param name="rootNavigator"></param>
		internal Instrument(XPathNavigator rootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(rootNavigator,version)
		{
		}

		/// <summary>
		/// Create a new instrument from a XidML node
		/// </summary>
		/// <param name="rootXidMLNode"></param>
		internal Instrument(IXidMLNode rootXidMLNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(rootXidMLNode,version)
		{
			// The base constructor has already received the argument by the time this check runs.
			if(rootXidMLNode == null)
			{
				throw new ArgumentNullException("rootXidMLNode");
			}            
			// The passed node's navigator is used both to check the element name and to read the
			// markup this object is built from.
			XPathNavigator rootNavigator = (rootXidMLNode as XidMLNode).RootNavigator;

			XMLNavigatorHelper xmlNavigatorHelper = new XMLNavigatorHelper();
			// The position is saved so the caller's navigator is put back where it was after
			// OuterXml is read.
			xmlNavigatorHelper.SaveState(rootNavigator);

			// Only an element named exactly 'Instrument' is accepted; a null navigator produces
			// the same exception.
			if ((rootNavigator == null) || (rootNavigator.Name != "Instrument"))
			{
				throw new XidMLProcessingException("No 'Instrument' element");
			}
			// Re-initialises this object from the element's serialized markup.
			this.InitialiseWithXML(rootNavigator.OuterXml);

			// Restores the caller's navigator to its saved position.
			xmlNavigatorHelper.ResetState(rootNavigator);


		}

		// IFtiComponent members
		public override IFtiComponent ShallowClone()
		{
			IFtiComponent ftiComponent = null;

			// When no navigator exists, nothing is cloned and null is returned.
			XPathNavigator rootNavigator = GetXPathNavigator();
			if (rootNavigator != null)
			{
				XMLNavigatorHelper xmlNavigatorHelper = new XMLNavigatorHelper();
				xmlNavigatorHelper.SaveState(rootNavigator);

				ftiComponent = null;
				XmlNode rootNode = GetRootNode();
				// XmlNode.Clone makes a deep copy, so the deletions below change only the copy and
				// leave this instrument's own XML as it was.
				XmlNode clonedNode = rootNode.Clone();
				XPathNavigator xPathNavigator = clonedNode.CreateNavigator();
				
				// Only the first Instruments descendant is deleted here; removing it also removes
				// every location and child instrument nested inside it.
				XPathNavigator instrumentsNavigator = xPathNavigator.SelectSingleNode(".//Instruments");
				if (instrumentsNavigator != null)
				{
					instrumentsNavigator.DeleteSelf();
				}
				// Each deletion is followed by a fresh query from the cloned root, and the loop
				// stops once no Parameters element remains at any depth.
				XPathNavigator parameterNavigator = xPathNavigator.SelectSingleNode(".//Parameters");
				while (parameterNavigator != null)
				{
					parameterNavigator.DeleteSelf();
					parameterNavigator = xPathNavigator.SelectSingleNode(".//Parameters");
				}
				// The same delete-and-requery loop removes every PackageReference, then every
				// Link, LinkReference and Processes element, at any depth.
				XPathNavigator packageReferencesNavigator = xPathNavigator.SelectSingleNode(".//PackageReference");
				while (packageReferencesNavigator != null)
				{
					packageReferencesNavigator.DeleteSelf();
					packageReferencesNavigator = xPathNavigator.SelectSingleNode(".//PackageReference");
				}
				XPathNavigator linkNavigator = xPathNavigator.SelectSingleNode(".//Link");
				while (linkNavigator != null)
				{
					linkNavigator.DeleteSelf();
					linkNavigator = xPathNavigator.SelectSingleNode(".//Link");
				}
				XPathNavigator linkReferenceNavigator = xPathNavigator.SelectSingleNode(".//LinkReference");
				while (linkReferenceNavigator != null)
				{
					linkReferenceNavigator.DeleteSelf();
					linkReferenceNavigator = xPathNavigator.SelectSingleNode(".//LinkReference");
				}
				XPathNavigator processesNavigator = xPathNavigator.SelectSingleNode(".//Processes");
				while (processesNavigator != null)
				{
					processesNavigator.DeleteSelf();
					processesNavigator = xPathNavigator.SelectSingleNode(".//Processes");
				}
				
				// The copy is built from the pruned navigator and keeps this instrument's version,
				// then that navigator is stored on it so its later queries see the pruned tree.
				ftiComponent = new Instrument(xPathNavigator,this.XidMLVersion);
				(ftiComponent as XidMLObject).StoreXPathNavigator(xPathNavigator);
				// The name is copied across explicitly onto the new component.
				ftiComponent.Name = this.Name;

				// Puts this instrument's navigator back to its saved position.
				xmlNavigatorHelper.ResetState(rootNavigator);
			}

			return ftiComponent;
		}


		/// <summary>
		/// A full copy rebuilt from this element's OuterXml, with nothing stripped; the version
		/// argument is left at its default, the copy has no parent or update delegate, and null is
		/// returned when no navigator exists.
		/// </summary>
		public override IFtiComponent Clone()
		{
			IFtiComponent ftiComponent = null;

			XPathNavigator rootNavigator = GetXPathNavigator();
			if (rootNavigator != null)
			{
				XMLNavigatorHelper xmlNavigatorHelper = new XMLNavigatorHelper();
				xmlNavigatorHelper.SaveState(rootNavigator);

				// The whole element, including child instruments, parameters and processes, is
				// serialized into the copy.
				ftiComponent = new Instrument(rootNavigator.OuterXml);

				xmlNavigatorHelper.ResetState(rootNavigator);
			}

			return ftiComponent;
		}

		#region IInstrument Members
		/// <summary>
		/// Null when there is no parent component or the parent is not an IInstrument.
		/// </summary>
		public IInstrument ParentInstrument
		{
			get
			{
				return GetParentComponent() as IInstrument;
			}
		}
		
		/// <summary>
		/// Reads ./Manufacturer/Name; setting it may first create the Manufacturer element (see
		/// GetManufacturerNode).
		/// </summary>
		public string ManufacturerName
		{
			get
			{
				return GetManufacturerName();
			}
			set
			{
				SetManufacturerName(value);
			}
		}
		
		/// <summary>
		/// Reads ./Manufacturer/PartReference; the setter keeps the Manufacturer children in the
		/// order Name, PartReference, SerialNumber.
		/// </summary>
		public string PartReference
		{
			get
			{
				return GetPartReference();
			}
			set
			{
				SetPartReference(value);
			}

		}

		/// <summary>
		/// Reads ./Manufacturer/SerialNumber; the setter places a new element after PartReference
		/// or Name when they exist.
		/// </summary>
		public string SerialNumber
		{
			get
			{
				return GetSerialNumber();
			}
			set
			{
				SetSerialNumber(value);
			}
		}

		/// <summary>
		/// Every read builds a new collection from the XML, and each setting in it is wired to
		/// write its changes back here.
		/// </summary>
		public ISettingCollection Settings
		{
			get
			{
				return GetInstrmentSettings();
			}
		}

		public ISpecificationCollection Specifications
		{
			get
			{
				return GetInstrmentSpecifications();
			}
		}

        /// <summary>
        /// Combines instances and resolved references found at any depth, so parameters on nested
        /// child instruments are included too.
        /// </summary>
        public IParameterCollection AllParametersOnInstrument
        {
            get
            {
                return GetAllParameters();
            }
        }

        /// <summary>
        /// Only direct children of this instrument's Parameters element are included; references
        /// resolve only when the instrument belongs to a file.
        /// </summary>
        public IParameterCollection Parameters
		{
			get
			{
				return GetInstrumentParameters();
			}
		}

		/// <summary>
		/// Comes from ParametersHelper on the root node, and each reference is wired to
		/// UpdateParameterReferenceDelegate.
		/// </summary>
		public IParameterReferenceCollection ParameterReferences
		{
			get
			{
				return GetInstrumentParameterReferences();
			}
		}

        /// <summary>
        /// Direct Parameter children parsed from their markup, with no lookup in the parent file.
        /// </summary>
        public IParameterCollection ParameterInstances
        {
            get
            {
                return GetInstanceParameters();
            }
        }

        /// <summary>
        /// Empty when the instrument has no parent file, because reference names can only be
        /// resolved there.
        /// </summary>
        public IParameterCollection AllParameterReferencessOnInstrument
        {
            get
            {
                return GetAllReferencedParameters();
            }
        }

        /// <summary>
        /// Backed by the mChannels cache; each read rebuilds every entry from the current XML.
        /// </summary>
        public IChannelCollection Channels
		{
			get
			{
				return GetInstrmentChannels();
			}
		}

		public IChannelGroupCollection ChannelGroups
		{
			get
			{
				return GetInstrumentChannelGroups();
			}
		}


        /// <summary>
        /// Only instruments sitting directly in this instrument's locations are returned; deeper
        /// descendants are reached through those children.
        /// </summary>
        public IInstrumentCollection ChildInstruments
		{
			get
			{
				return GetChildInstruments();
			}
		}
        #endregion IInstrument Members

        #region Name
        // The name held before a rename, so the parent can find the child's old node.
        private string mNameBeforeRename = null;

        /// <summary>
        /// Renames while keeping the old name available so the parent can still find the node that
        /// carries it.
        /// </summary>
        internal override bool SetName(string name)
        {
            // The old name is recorded only when a parent has hooked UpdateDelegate, because only
            // then will UpdateChildInstrument search the parent's XML for it; for example,
            // renaming 'A' to 'B' makes the parent look up Instrument[@Name="A"] and replace it
            // with this node, now named 'B'.
            mNameBeforeRename = (UpdateDelegate != null) ? Name : null;
            bool updateDelegateRequred;
            try
            {
                // The base performs the rename first, so the node handed to the parent already
                // carries the new name.
                updateDelegateRequred = base.SetName(name);
                if (UpdateDelegate != null)
                {
                    // Hands this instrument to the parent while mNameBeforeRename still holds the
                    // old name.
                    UpdateDelegate(this);
                }
            }
            finally
            {
                // Cleared in finally so that an exception from the base or the parent cannot leave
                // an old name behind to misdirect a later update.
                mNameBeforeRename = null;
            }
            return updateDelegateRequred;
        }
        #endregion Name
        #region IInstrumentLocations Members

        public IInstrumentLocationCollection Locations
		{
			get
			{
				return GetInstrumentLocations();
			}
		}
		
		/// <summary>
		/// Also returns true for a location name that does not exist, because both cases make the
		/// instrument lookup return null.
		/// </summary>
		public bool LocationIsEmpty(String locationName)
		{
			if (String.IsNullOrEmpty(locationName))
			{
				throw new ArgumentNullException("locationName");
			}
			// Looks for ./Instruments/Location[@Name=...]/Instrument, so a location counts as
			// empty when it has no Instrument child.
			return (GetInstrumentNodeUsingLocationName(locationName) == null ? true : false);
		}
        #endregion IInstrumentLocations Members


        #region IProcesses Members

        public IProcessCollection Processes
        {
            get
            {
                return GetProcesses();
            }
        }

        /// <summary>
        /// The process queries in this region all run through ProcessesHelper against this
        /// instrument's root node.
        /// </summary>
        public bool ProcessWithPackageNameExists(string packageName)
        {
            return ProcessesHelper.ProcessWithPackageNameExists(GetRootXidMLNode(), packageName);
        }

        public bool ProcessWithParameterNameExists(string parameterName)
        {
            return ProcessesHelper.ProcessWithParameterNameExists(GetRootXidMLNode(), parameterName);
        }

        public bool ProcessWithParameterReferenceExists(string parameterName)
        {
            return ProcessesHelper.ProcessWithParameterReferenceExists(GetRootXidMLNode(), parameterName);
        }

        public bool DefaultProcessExists()
        {
            return ProcessesHelper.DefaultProcessExists(GetRootXidMLNode());
        }

        /// <summary>
        /// The returned process gets this instrument as parent and the parent file, and is wired to
        /// UpdateProcessDelegate, so later edits to it are written back here.
        /// </summary>
        public IProcess GetDefaultProcess()
        {
            IProcess process = ProcessesHelper.GetDefaultProcess(GetRootXidMLNode(), this.XidMLVersion);
            DoProcessHousekeeping(process);
            return process;
        }

        public IProcess GetProcessUsingPackageName(string packageName)
        {
            IProcess process = ProcessesHelper.GetProcessUsingPackageName(GetRootXidMLNode(), packageName, this.XidMLVersion);
            DoProcessHousekeeping(process);
            return process;
        }

        protected bool IsMethodIsSupportedInThisVersion(SupportedXidMLVersions xidMLVersion)
        {
            // Only V3_0_0 and V3_0_1 are rejected; every other version value counts as
            // supporting the mode-aware lookup.
            if (xidMLVersion == SupportedXidMLVersions.V3_0_0 || xidMLVersion == SupportedXidMLVersions.V3_0_1)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// The mode-aware lookup runs only when IsMethodIsSupportedInThisVersion accepts this
        /// instrument's version; V3_0_0 and V3_0_1 get IncompatibleXidMLVersionException.
        /// </summary>
        public IProcess GetProcessUsingPackageName(string packageName, string mode)
        {
            if (IsMethodIsSupportedInThisVersion(this.XidMLVersion) == false)
            {
                throw new IncompatibleXidMLVersionException(string.Format(CultureInfo.InvariantCulture, "This method was only introduced in XidML-3.1.0"));
            }
            IProcess process = ProcessesHelper.GetProcessUsingPackageName(GetRootXidMLNode(), packageName, mode, this.XidMLVersion);
            DoProcessHousekeeping(process);
            return process;
        }


		public IProcess GetProcessUsingParameterName(string parameterName)
        {
            IProcess process = ProcessesHelper.GetProcessUsingParameterName(GetRootXidMLNode(), parameterName, this.XidMLVersion);
            DoProcessHousekeeping(process);
            return process;
		}

        public IProcess GetProcessUsingVendorName(string vendorName)
        {
            IProcess process = ProcessesHelper.GetProcessUsingVendorName(GetRootXidMLNode(), vendorName, this.XidMLVersion);
            DoProcessHousekeeping(process);
            return process;
        }

        /// <summary>
        /// Removes through the helper and then calls Update so that the parent sees the change.
        /// </summary>
        public void removeAllProcesses()
        {
            ProcessesHelper.removeAllProcesses(GetRootXidMLNode());
            Update();
        }


        public void RemoveProcessWithPackageName(string packageName)
        {
            ProcessesHelper.RemoveProcessWithPackageName(GetRootXidMLNode(), packageName);
            Update();
        }

        public void RemoveProcessWithParameterName(string parameterName)
        {
            ProcessesHelper.RemoveProcessWithParameterName(GetRootXidMLNode(), parameterName);
            Update();
        }

        public void RemoveProcessWithVendorName(string vendorName)
        {
            ProcessesHelper.RemoveProcessWithVendorName(GetRootXidMLNode(), vendorName);
            Update();
        }

        /// <summary>
        /// The new process is wired up before Update runs, so the object returned is already linked
        /// to this instrument.
        /// </summary>
        public IProcess AddProcess()
        {
            IProcess process = ProcessesHelper.AddProcess(GetRootXidMLNode(), this.XidMLVersion);
            DoProcessHousekeeping(process);
            Update();
            return process;
        }

        /// <summary>
        /// The given packages go to the helper, which builds the process from them; the result is
        /// wired and propagated like the parameterless overload.
        /// </summary>
        public IProcess AddProcess(IList<IPackage> pacakges)
        {
            IProcess process = ProcessesHelper.AddProcess(GetRootXidMLNode(), pacakges, this.XidMLVersion);
            DoProcessHousekeeping(process);
            Update();
            return process;
        }
        #endregion IProcesses Members

        /// <summary>
        /// Set by a parent through DoInstrumentHousekeeping to its UpdateChildInstrumentDelegate;
        /// while it is set, Update hands this instrument to the parent, and while null, Update
        /// falls back to the parent-component or base path.
        /// </summary>
        internal XidMLFile.InstrumentUpdateDelegate mInstrumentUpdateDelegate = null;

        internal XidMLFile.InstrumentUpdateDelegate UpdateDelegate
        {
            get
            {
                return mInstrumentUpdateDelegate;
            }
            set
            {
                mInstrumentUpdateDelegate = value;
            }
        }

    #region ISettings Members

    /// <summary>
    /// Records, per setting name, the type the setting was first added with; it lives only in
    /// memory, is not written to the XML, and RemoveSetting leaves its entry in place.
    /// </summary>
    protected IDictionary<string, System.Type> mSettingTypes = new Dictionary<string, System.Type>();

        /// <summary>
        /// Rejects an empty name and a name already used under ./Settings, converts the value from
        /// local to invariant form as a string, then appends the setting's markup under ./Settings,
        /// which is created if missing.
        /// </summary>
        public ISetting AddSetting(string settingName, string settingValue)
        {
            if (String.IsNullOrEmpty(settingName))
            {
                throw new ArgumentNullException("settingName");
            }
            if (GetSettingNodeUsingName(settingName) != null)
            {
                throw new DuplicateSettingNameException(string.Format(CultureInfo.InvariantCulture, "Setting '{0}' already exists", settingName));
            }
            SaveSettingType(settingName, typeof(string));
            // Recorded and converted as string, so no numeric interpretation is applied to the
            // value.
            Setting setting = new Setting() { Name = settingName, Value = LocalNumConverters.GetInvariantFromLocalString(settingValue, typeof(string)) };
            DoSettingHousekeeping(setting);
            IXidMLNode settingsNode = GetSettingsNode();
            // The setting's markup is copied in, so the returned object stays separate and its
            // later changes arrive through UpdateSettingDelegate, which replaces the Setting whose
            // Name matches.
            settingsNode.AppendXMLTree(setting.RootXidMLNode.OuterXml);
            Update();
            return setting;
        }

        /// <summary>
        /// Same steps as the string overload, except that settingType is recorded and decides how
        /// LocalNumConverters interprets settingValue.
        /// </summary>
        public ISetting AddSetting(string settingName, string settingValue, System.Type settingType)
        {
            if (String.IsNullOrEmpty(settingName))
            {
                throw new ArgumentNullException("settingName");
            }
            if (GetSettingNodeUsingName(settingName) != null)
            {
                throw new DuplicateSettingNameException(string.Format(CultureInfo.InvariantCulture, "Setting '{0}' already exists", settingName));
            }
            SaveSettingType(settingName, settingType);
            Setting setting = new Setting() { Name = settingName, Value = LocalNumConverters.GetInvariantFromLocalString(settingValue, settingType) };
            DoSettingHousekeeping(setting);
            IXidMLNode settingsNode = GetSettingsNode();
            settingsNode.AppendXMLTree(setting.RootXidMLNode.OuterXml);
            Update();
            return setting;
        }

        /// <summary>
        /// The first registration wins, so adding the same name again later does not change the
        /// recorded type.
        /// </summary>
        private void SaveSettingType(string settingName, System.Type settingType)
        {
            if (!mSettingTypes.ContainsKey(settingName))
            {
                mSettingTypes.Add(settingName, settingType);
            }
        }

        /// <summary>
        /// Falls back to string for any name never added through AddSetting, including settings
        /// that came from loaded XML.
        /// </summary>
        private System.Type GetSettingType(string settingName)
        {
            if (mSettingTypes.ContainsKey(settingName))
            {
                return mSettingTypes[settingName];
            }
            return typeof(string);
        }

        /// <summary>
        /// Throws NonExistentSettingException when no Setting with that Name child exists; Update
        /// runs only after a successful delete.
        /// </summary>
        public void RemoveSetting(String settingName)
        {
            if (String.IsNullOrEmpty(settingName))
            {
                throw new ArgumentNullException("settingName");
            }
            IXidMLNode settingNode = GetSettingNodeUsingName(settingName);
            if (settingNode != null)
            {
                settingNode.DeleteSelf();
            }
            else
            {
                throw new NonExistentSettingException(string.Format(CultureInfo.InvariantCulture, "Nonexistent setting '{0}'", settingName));
            }
            Update();
        }

        public bool SettingExists(String settingName)
        {
            if (String.IsNullOrEmpty(settingName))
            {
                throw new ArgumentNullException("settingName");
            }

            // Matches ./Settings/Setting elements by the text of their Name child.
            return (GetSettingNodeUsingName(settingName) == null ? false : true);
        }
	
		#endregion ISettings Members
		#region ISpecifications Members

		/// <summary>
		/// Unlike AddSetting, the new specification gets its update delegate directly and no parent
		/// component is stored on it; settingType steers the value conversion.
		/// </summary>
		public ISpecification AddSpecification(string specificationName, string specificationValue,System.Type settingType)
		{
			if (string.IsNullOrEmpty(specificationName))
			{
				throw new ArgumentNullException("specificationName");
			}
			if (GetSpecificationNodeUsingName(specificationName) != null)
			{
				throw new DuplicateSpecificationNameException(string.Format(CultureInfo.InvariantCulture, "Specification '{0}' already exists", specificationName));
			}
			Specification specification = new Specification() { Name = specificationName, Value = LocalNumConverters.GetInvariantFromLocalString(specificationValue,settingType), UpdateDelegate = this.UpdateSpecificationDelegate };
			IXidMLNode specificationsNode = GetSpecificationsNode();
			specificationsNode.AppendXMLTree(specification.RootXidMLNode.OuterXml);
			Update();
			return specification;
		}


		/// <summary>
		/// Resolves to the name-based overload, so the match is made on the specification's current
		/// Name.
		/// </summary>
		public void RemoveSpecification(ISpecification specification)
		{
			if (specification == null)
			{
				throw new ArgumentNullException("specification");
			}
			RemoveSpecification(specification.Name);
		}

		/// <summary>
		/// Throws NonExistentSpecificationException when no Specification with that Name child
		/// exists under ./Specifications.
		/// </summary>
		public void RemoveSpecification(string specificationName)
		{
			if (string.IsNullOrEmpty(specificationName))
			{
				throw new ArgumentNullException("specificationName");
			}
			IXidMLNode specificationNode = GetSpecificationNodeUsingName(specificationName);
			if (specificationNode != null)
			{
				specificationNode.DeleteSelf();
			}
			else
			{
				throw new NonExistentSpecificationException(string.Format(CultureInfo.InvariantCulture, "Nonexistent specification '{0}'", specificationName));
			}
			Update();
		}

		/// <summary>
		/// Treats the value as a string for conversion; otherwise the same as the typed overload.
		/// </summary>
		public ISpecification AddSpecification(string specificationName, string specificationValue)
		{
			if (string.IsNullOrEmpty(specificationName))
			{
				throw new ArgumentNullException("specificationName");
			}
			if (GetSpecificationNodeUsingName(specificationName) != null)
			{
				throw new DuplicateSpecificationNameException(string.Format(CultureInfo.InvariantCulture, "Specification '{0}' already exists", specificationName));
			}
			Specification specification = new Specification() { Name = specificationName, Value = LocalNumConverters.GetInvariantFromLocalString(specificationValue, typeof(string)), UpdateDelegate = this.UpdateSpecificationDelegate };
			IXidMLNode specificationsNode = GetSpecificationsNode();
			specificationsNode.AppendXMLTree(specification.RootXidMLNode.OuterXml);
			Update();
			return specification;
		}

		public bool SpecificationExists(string specificationName)
		{
			if (string.IsNullOrEmpty(specificationName))
			{
				throw new ArgumentNullException("specificationName");
			}
			return (GetSpecificationNodeUsingName(specificationName) == null ? false : true);
		}

		#endregion ISpecifications Members

        #region IParameters Members

		/// <summary>
		/// Passes an empty vendor name, so the element written carries VendorName="".
		/// </summary>
		public void AddParameterReference(IParameter parameter)
		{
			if (parameter == null)
			{
				throw new ArgumentNullException("parameter");
			}
			AddParameterReference(parameter, "");
		}

		/// <summary>
		/// Duplicates are checked only among this instrument's direct
		/// ./Parameters/ParameterReference elements, by their text.
		/// </summary>
		public void AddParameterReference(IParameter parameter, string vendorName)
		{
			if (parameter == null)
			{
				throw new ArgumentNullException("parameter");
			}
			if (GetInstrumentParameterReferenceNodeUsingName(parameter.Name) != null)
			{
				throw new ParameterReferenceAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "ParameterReference '{0}' already exists", parameter.Name));
			}
			IXidMLNode parametersNode = GetInstrumentParametersNode();
			// The reference's name is its element text and the vendor goes in an attribute; for
			// example, parameter 'P1' with vendor 'V' gives <ParameterReference
			// VendorName="V">P1</ParameterReference>.
			string parameterReferenceString = string.Format("<ParameterReference VendorName=\"{0}\">{1}</ParameterReference>", vendorName, parameter.Name);
			parametersNode.AppendXMLTree(parameterReferenceString);
			Update();
		}

		/// <summary>
		/// Runs the duplicate check itself and then defers to the two-argument string overload with
		/// an empty vendor name.
		/// </summary>
		public void AddParameterReference(string parameterName)
		{
			if (string.IsNullOrEmpty(parameterName))
			{
				throw new ArgumentNullException("parameterName");
			}
			if (GetInstrumentParameterReferenceNodeUsingName(parameterName) != null)
			{
				throw new ParameterReferenceAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "ParameterReference '{0}' already exists", parameterName));
			}
			AddParameterReference(parameterName, "");
		}

		/// <summary>
		/// Writes the same markup as the IParameter overload, using the name string directly;
		/// ./Parameters is created when missing.
		/// </summary>
		public void AddParameterReference(string parameterName, string vendorName)
		{
			if (string.IsNullOrEmpty(parameterName))
			{
				throw new ArgumentNullException("parameter");
			}
			if (GetInstrumentParameterReferenceNodeUsingName(parameterName) != null)
			{
				throw new ParameterReferenceAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "ParameterReference '{0}' already exists", parameterName));
			}
			IXidMLNode parametersNode = GetInstrumentParametersNode();
			string parameterReferenceString = string.Format("<ParameterReference VendorName=\"{0}\">{1}</ParameterReference>", vendorName, parameterName);
			parametersNode.AppendXMLTree(parameterReferenceString);
			Update();
		}

		/// <summary>
		/// The duplicate check runs only when the instrument belongs to a file, and it asks the
		/// file rather than this instrument; the passed object is wired here and its markup is
		/// copied under ./Parameters.
		/// </summary>
		public IParameter AddParameter(IParameter parameter)
		{
			if (parameter == null)
			{
				throw new ArgumentNullException("parameter");
			}
			if (ParentXidMLFile != null && ParentXidMLFile.ParameterExists(parameter.Name))
			{
				throw new DuplicateComponentNameException(string.Format(CultureInfo.InvariantCulture, "A parameter with the name '{0}' already exists", parameter.Name));
			}
			IXidMLNode parametersNode = GetInstrumentParametersNode();
			DoParameterHousekeeping(parameter);
			// Assumes the parameter is a XidMLObject, because its root node's OuterXml is what
			// gets appended.
			parametersNode.AppendXMLTree((parameter as XidMLObject).RootXidMLNode.OuterXml);
			Update();
			return parameter;
		}

		/// <summary>
		/// Creates, attaches and registers a new parameter; unlike AddParameter it also adds the
		/// object to the global component list.
		/// </summary>
		public IParameter CreateAndAddParameter(string parameterName)
		{
			if (string.IsNullOrEmpty(parameterName))
			{
				throw new ArgumentNullException("parameter");
			}
			// With a parent file, the whole file is checked for the name; without one, only this
			// instrument is checked.
			if (ParameterInstanceExistsInFile(parameterName))
			{
				throw new DuplicateComponentNameException(string.Format(CultureInfo.InvariantCulture, "A parameter with the name '{0}' already exists", parameterName));
			}
			// The new parameter is always created as V3_0_0, whatever version this instrument
			// uses.
			Parameter parameter = new Parameter(SupportedXidMLVersions.V3_0_0) { Name = parameterName };
			DoParameterHousekeeping(parameter);
			IXidMLNode parametersNode = GetInstrumentParametersNode();
			parametersNode.AppendXMLTree(parameter.RootXidMLNode.OuterXml);
			Update();
			// Registered only after the XML change has been propagated by Update.
			AddComponentToGlobalComponentList(parameter);
			return parameter;
		}

		public void RemoveParameter(IParameter parameter)
		{
			if (parameter == null)
			{
				throw new ArgumentNullException("parameter");
			}
			RemoveParameter(parameter.Name);
		}

		/// <summary>
		/// Removes only a direct ./Parameters/Parameter with that Name attribute; references to the
		/// name elsewhere are left as they are.
		/// </summary>
		public void RemoveParameter(string parameterName)
		{
			if (string.IsNullOrEmpty(parameterName))
			{
				throw new ArgumentNullException("parameterName");
			}
			IXidMLNode parameterNode = GetInstrumentParameterNodeUsingName(parameterName);
			if (parameterNode != null)
			{
				parameterNode.DeleteSelf();
			}
			else
			{
				throw new NonExistentParameterException(string.Format(CultureInfo.InvariantCulture, "Nonexistent parameter '{0}'", parameterName));
			}
			Update();
		}

		/// <summary>
		/// Matches a direct ParameterReference by its text and throws
		/// NonExistentParameterReferenceException when none matches.
		/// </summary>
		public void RemoveParameterReference(string parameterName)
		{
			if (string.IsNullOrEmpty(parameterName))
			{
				throw new ArgumentNullException("parameterName");
			}
			IXidMLNode parameterReferenceNode = GetInstrumentParameterReferenceNodeUsingName(parameterName);
			if (parameterReferenceNode == null)
			{
				throw new NonExistentParameterReferenceException(string.Format(CultureInfo.InvariantCulture, "The parameter reference '{0}' doers not exist", parameterName));
			}
			parameterReferenceNode.DeleteSelf();
			Update();
		}

		/// <summary>
		/// Checks only that both names are non-empty; finding and rewriting the references is left
		/// to ParametersHelper.
		/// </summary>
		public virtual void RenameParameterReference(string oldName, string newName)
		{
			if (string.IsNullOrEmpty(oldName))
			{
				throw new ArgumentNullException("oldName");
			}
			if (string.IsNullOrEmpty(newName))
			{
				throw new ArgumentNullException("newName");
			}
			ParametersHelper.RenameParameterReference(GetRootXidMLNode(), oldName, newName);
			Update();
		}

		/// <summary>
		/// True when a direct Parameter child has the name; otherwise, when attached to a file, the
		/// file's wider check decides, so a parameter held elsewhere in the file also counts.
		/// </summary>
		public bool ParameterExists(string parameterName)
		{
			if (string.IsNullOrEmpty(parameterName))
			{
				throw new ArgumentNullException("parameterName");
			}
			if (GetInstrumentParameterNodeUsingName(parameterName) != null)
			{
				return true;
			}
			if (ParentXidMLFile != null)
			{
				return ParentXidMLFile.ParameterExists(parameterName);
			}
			return false;
		}

		/// <summary>
		/// Looks at direct ./Parameters/ParameterReference elements only, matching on their text.
		/// </summary>
		public bool ParameterReferenceExists(string parameterName)
		{
			if (string.IsNullOrEmpty(parameterName))
			{
				throw new ArgumentNullException("parameterName");
			}
			return GetInstrumentParameterReferenceNodeUsingName(parameterName) != null;
		}

		/// <summary>
		/// Both vendor-name queries work through ParameterReferencesHelper on this instrument's
		/// root node, with no argument checks here.
		/// </summary>
		public string GetParameterReferenceUsingVendorName(string vendorName)
		{
			return ParameterReferencesHelper.GetParameterReferenceUsingVendorName(GetRootXidMLNode(), vendorName);
		}

		public bool ParameterReferenceWithVendorNameExists(string vendorName)
		{
			return ParameterReferencesHelper.ParameterReferenceWithVendorNameExists(GetRootXidMLNode(), vendorName);
		}

		/// <summary>
		/// Matches ParameterReference elements at any depth, nested child instruments included, by
		/// their text; Parameter instance elements are not examined.
		/// </summary>
		public bool ParameterExistsAnywhereOnInstrument(string parameterName)
		{
			if (string.IsNullOrEmpty(parameterName))
			{
				throw new ArgumentNullException("parameterName");
			}
			return GetParameterReferenceNodeAnywhereOnInstrumentUsingName(parameterName) != null;
		}

		/// <summary>
		/// Direct Parameter children only, matched on the Name attribute.
		/// </summary>
		public bool ParameterInstanceExists(string parameterName)
		{
			if (string.IsNullOrEmpty(parameterName))
			{
				throw new ArgumentNullException("parameterName");
			}
			return GetInstrumentParameterNodeUsingName(parameterName) != null;
		}

		/// <summary>
		/// Matches Parameter elements at any depth under this instrument, matched on the Name
		/// attribute.
		/// </summary>
		public bool ParameterInstanceExistsAnywhereOnInstrument(string parameterName)
		{
			if (string.IsNullOrEmpty(parameterName))
			{
				throw new ArgumentNullException("parameterName");
			}
			return GetParameterInstanceNodeAnywhereOnInstrumentUsingName(parameterName) != null;
		}

        /// <summary>
        /// Without a file this falls back to ParameterExists, which then can only find direct
        /// Parameter children of this instrument.
        /// </summary>
        protected bool ParameterInstanceExistsInFile(string parameterName)
        {
            if (ParentXidMLFile != null)
            {
                return ParentXidMLFile.ParameterExists(parameterName);
            }
            return ParameterExists(parameterName);
        }


        /// <summary>
        /// Get all parameters i.e. all instance and references attached to an instruemnt
        /// </summary>
        /// <returns></returns>
        protected IParameterCollection GetAllParameters()
        {
            // Instances are added first, then resolved references, both gathered at any depth
            // under this instrument.
            ParameterCollection parameters = new ParameterCollection();
            IParameterCollection parameterInstances = GetAllInstanceParameters();
            foreach (IParameter parameter in parameterInstances)
            {
                parameters.Add(parameter.Name, parameter);
            }
            IParameterCollection parameterReferences = GetAllReferencedParameters();
            foreach (IParameter parameter in parameterReferences)
            {
                parameters.Add(parameter.Name, parameter);
            }

            return parameters;
        }


        /// <summary>
        /// The .//Parameter query matches at any depth, so parameters of nested child instruments
        /// are included, each parsed from its own OuterXml.
        /// </summary>
        protected IParameterCollection GetAllInstanceParameters()
        {
            ParameterCollection parameters = new ParameterCollection();

            XPathNavigator rootNavigator = GetXPathNavigator();

            XMLNavigatorHelper xmlNavigatorHelper = new XMLNavigatorHelper();
            xmlNavigatorHelper.SaveState(rootNavigator);

            string xpathString = @".//Parameter";
            XPathNodeIterator xPathNodeIterator = rootNavigator.Select(xpathString);
            while (xPathNodeIterator.MoveNext())
            {
                Parameter parameter = new Parameter(xPathNodeIterator.Current.OuterXml);
                DoParameterHousekeeping(parameter);
                parameters.Add(parameter.Name, parameter);
            }
            xmlNavigatorHelper.ResetState(rootNavigator);

            return parameters;
        }

        /// <summary>
        /// With a file attached, each Parameter element's Name is swapped for the file's own
        /// parameter object; empty names and names unknown to the file are skipped, and a name met
        /// twice throws; without a file, the elements are wrapped as they are.
        /// </summary>
        protected IParameterCollection GetAllInstanceParameters_NEW()
        {
            ParameterCollection parameters = new ParameterCollection();

            XPathNavigator rootNavigator = GetXPathNavigator();

            XMLNavigatorHelper xmlNavigatorHelper = new XMLNavigatorHelper();
            xmlNavigatorHelper.SaveState(rootNavigator);

            string xpathString = @".//Parameter";
            XPathNodeIterator xPathNodeIterator = rootNavigator.Select(xpathString);
            if (ParentXidMLFile != null)
            {
                while (xPathNodeIterator.MoveNext())
                {
                    string parameterName = xPathNodeIterator.Current.GetAttribute("Name", xPathNodeIterator.Current.NamespaceURI);
                    if (!string.IsNullOrEmpty(parameterName))
                    {
                        if (ParentXidMLFile.ParameterExists(parameterName))
                        {
                            if (parameters.HasItem(parameterName))
                            {
                                throw new ParameterReferenceAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "A parameter called '{0}' already exists or is already referenced in the package", parameterName));
                            }
                            IFtiComponent includePackageParameter = ParentXidMLFile.GetNamedParameter(parameterName);
                            DoParameterHousekeeping(includePackageParameter as IParameter);
                            parameters.Add(includePackageParameter.Name, includePackageParameter as IParameter);
                        }
                    }
                }
            }
            else
            {
                while (xPathNodeIterator.MoveNext())
                {
                    Parameter parameter = new Parameter(xPathNodeIterator.Current);
                    DoParameterHousekeeping(parameter);
                    parameters.Add(parameter.Name, parameter);
                }
            }

            xmlNavigatorHelper.ResetState(rootNavigator);

            return parameters;
        }


        /// <summary>
        /// Reference names come from the element text; only names the file knows are resolved,
        /// unknown ones are dropped, and with no file the result is empty.
        /// </summary>
        protected IParameterCollection GetAllReferencedParameters()
        {
            ParameterCollection parameters = new ParameterCollection();

            if (ParentXidMLFile != null)
            {
                XPathNavigator rootNavigator = GetXPathNavigator();

                XMLNavigatorHelper xmlNavigatorHelper = new XMLNavigatorHelper();
                xmlNavigatorHelper.SaveState(rootNavigator);

                string xpathString = @".//ParameterReference";
                XPathNodeIterator xPathNodeIterator = rootNavigator.Select(xpathString);
                while (xPathNodeIterator.MoveNext())
                {
                    string parameterName = xPathNodeIterator.Current.Value;
                    if (!string.IsNullOrEmpty(parameterName))
                    {
                        if (ParentXidMLFile.ParameterExists(parameterName))
                        {
                            IFtiComponent referencedParameter = ParentXidMLFile.GetNamedParameter(parameterName);
                            DoParameterHousekeeping(referencedParameter as IParameter);
                            parameters.Add(referencedParameter.Name, referencedParameter as IParameter);
                        }
                    }
                }
                xmlNavigatorHelper.ResetState(rootNavigator);
            }
            return parameters;
        }

        /// <summary>
        /// Same two-part merge as GetAllParameters, but limited to this instrument's own
        /// ./Parameters children.
        /// </summary>
        protected IParameterCollection GetInstrumentParameters()
        {
            ParameterCollection parameters = new ParameterCollection();
            IParameterCollection instrumentParameterInstances = GetInstrumentLevelInstanceParameters();
            foreach (IParameter parameter in instrumentParameterInstances)
            {
                parameters.Add(parameter.Name, parameter);
            }
            IParameterCollection instrumentParameterReferences = GetInstrumentLevelReferencedParameters();
            foreach (IParameter parameter in instrumentParameterReferences)
            {
                parameters.Add(parameter.Name, parameter);
            }

            return parameters;
        }

        /// <summary>
        /// Direct Parameter children parsed from their markup, so the file's parameter objects are
        /// never consulted.
        /// </summary>
        protected IParameterCollection GetInstanceParameters()
        {
            ParameterCollection parameters = new ParameterCollection();

            XPathNavigator rootNavigator = GetXPathNavigator();

            XMLNavigatorHelper xmlNavigatorHelper = new XMLNavigatorHelper();
            xmlNavigatorHelper.SaveState(rootNavigator);

            string xpathString = @"./Parameters/Parameter";
            XPathNodeIterator xPathNodeIterator = rootNavigator.Select(xpathString);
            while (xPathNodeIterator.MoveNext())
            {
                Parameter parameter = new Parameter(xPathNodeIterator.Current.OuterXml);
                DoParameterHousekeeping(parameter);
                parameters.Add(parameter.Name, parameter);
            }
            xmlNavigatorHelper.ResetState(rootNavigator);

            return parameters;
        }

        protected IParameterCollection GetInstrumentLevelInstanceParameters_OLD()
        {
            ParameterCollection parameters = new ParameterCollection();

            XPathNavigator rootNavigator = GetXPathNavigator();

            XMLNavigatorHelper xmlNavigatorHelper = new XMLNavigatorHelper();
            xmlNavigatorHelper.SaveState(rootNavigator);

            string xpathString = @"./Parameters/Parameter";
            XPathNodeIterator xPathNodeIterator = rootNavigator.Select(xpathString);
            while (xPathNodeIterator.MoveNext())
            {
                Parameter parameter = new Parameter(xPathNodeIterator.Current.OuterXml);
                DoParameterHousekeeping(parameter);
                parameters.Add(parameter.Name, parameter);
            }
            xmlNavigatorHelper.ResetState(rootNavigator);

            return parameters;
        }

        /// <summary>
        /// Limited to direct Parameter children; with a file attached, the objects returned are the
        /// file's parameters for those names, and without one they wrap the nodes directly.
        /// </summary>
        protected IParameterCollection GetInstrumentLevelInstanceParameters()
        {
            ParameterCollection parameters = null;

            XPathNavigator rootNavigator = GetXPathNavigator();

            XMLNavigatorHelper xmlNavigatorHelper = new XMLNavigatorHelper();
            xmlNavigatorHelper.SaveState(rootNavigator);

            string xpathString = @"./Parameters/Parameter";
            XPathNodeIterator xPathNodeIterator = rootNavigator.Select(xpathString);
            // The iterator's count is used only to size the collection before iteration starts.
            parameters = new ParameterCollection(xPathNodeIterator.Count);
            if (ParentXidMLFile != null)
            {
                while (xPathNodeIterator.MoveNext())
                {
                    string parameterName = xPathNodeIterator.Current.GetAttribute("Name", xPathNodeIterator.Current.NamespaceURI);
                    if (!string.IsNullOrEmpty(parameterName))
                    {
                        if (ParentXidMLFile.ParameterExists(parameterName))
                        {
                            // A name that appears on two Parameter elements throws rather than
                            // being added twice.
                            if (parameters.HasItem(parameterName))
                            {
                                throw new ParameterReferenceAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "A parameter called '{0}' already exists or is already referenced in the package", parameterName));
                            }
                            // The parameter comes from the file instead of being parsed from this
                            // element, then gets this instrument as its parent and
                            // UpdateParameterDelegate.
                            IFtiComponent includePackageParameter = ParentXidMLFile.GetNamedParameter(parameterName);
                            DoParameterHousekeeping(includePackageParameter as IParameter);
                            parameters.Add(includePackageParameter.Name, includePackageParameter as IParameter);
                        }
                    }
                }
            }
            else
            {
                while (xPathNodeIterator.MoveNext())
                {
                    Parameter parameter = new Parameter(xPathNodeIterator.Current);
                    DoParameterHousekeeping(parameter);
                    parameters.Add(parameter.Name, parameter);
                }
            }
            xmlNavigatorHelper.ResetState(rootNavigator);

            return parameters;
        }



        /// <summary>
        /// Limited to direct ./Parameters/ParameterReference elements; references whose name the
        /// file does not know are left out, and with no file the result is empty.
        /// </summary>
        protected IParameterCollection GetInstrumentLevelReferencedParameters()
        {
            ParameterCollection parameters = new ParameterCollection();

            if (ParentXidMLFile != null)
            {
                XPathNavigator rootNavigator = GetXPathNavigator();

                XMLNavigatorHelper xmlNavigatorHelper = new XMLNavigatorHelper();
                xmlNavigatorHelper.SaveState(rootNavigator);

                string xpathString = @"./Parameters/ParameterReference";
                XPathNodeIterator xPathNodeIterator = rootNavigator.Select(xpathString);
                while (xPathNodeIterator.MoveNext())
                {
                    string parameterName = xPathNodeIterator.Current.Value;
                    if (!string.IsNullOrEmpty(parameterName))
                    {
                        if (ParentXidMLFile.ParameterExists(parameterName))
                        {
                            IFtiComponent referencedParameter = ParentXidMLFile.GetNamedParameter(parameterName);
                            DoParameterHousekeeping(referencedParameter as IParameter);
                            parameters.Add(referencedParameter.Name, referencedParameter as IParameter);
                        }
                    }
                }
                xmlNavigatorHelper.ResetState(rootNavigator);
            }
            return parameters;
        }

		/// <summary>
		/// return all parameter refercfne types on this particular instrument
		/// </summary>
		/// <returns></returns>
		private IParameterReferenceCollection GetInstrumentParameterReferences()
		{
			// Which elements count as references is decided by ParametersHelper; the loop below
			// only wires each result to this instrument.
			IParameterReferenceCollection parameterReferences = ParametersHelper.GetParameterReferences(GetRootXidMLNode());
			
			// call house keeping on this so that the parameter has a referenve
			// to its parent
			foreach (IParameterReference pr in parameterReferences)
			{
				DoParameterReferenceHousekeeping(pr);
			}
			return parameterReferences;
		}
		#endregion IParameters Members


		#region IChannels Members

		/// <summary>
		/// Serialises creation of mChannels and the reads in the cache helpers below.
		/// </summary>
		protected object mLock = new object();
		/// <summary>
		/// Channel wrappers keyed by VendorName; null until the first GetInstrmentChannels call and
		/// refilled from the XML on each call.
		/// </summary>
		protected IDictionary<string, IChannel> mChannels = null;

		/// <summary>
		/// Creates the dictionary once; the capacity only matters on the first call, and later
		/// calls return the existing dictionary.
		/// </summary>
		protected IDictionary<string, IChannel> GetOrCreateChannelCache(int capcity)
		{
			lock (mLock)
			{
				if (mChannels == null)
				{
					mChannels = new Dictionary<string, IChannel>(capcity);
				}
				return mChannels;
			}
		}

		/// <summary>
		/// Returns null until the channel list has been read at least once.
		/// </summary>
		protected IDictionary<string, IChannel> GetChannelCache()
		{
			lock (mLock)
			{
				return mChannels;
			}
		}

		/// <summary>
		/// Throws on an empty name; returns false when the cache has not been created yet.
		/// </summary>
		protected bool ChannelCacheContainsChannel(string channelName)
		{
			if (string.IsNullOrEmpty(channelName))
			{
				throw new ArgumentNullException("channelName");
			}
			lock (mLock)
			{
				if (mChannels != null)
				{
					return mChannels.ContainsKey(channelName);
				}
				return false;
			}
		}

		public IChannel AddChannel(string channelName, ChannelDirection direction)
		{
			if (string.IsNullOrEmpty(channelName))
			{
				throw new ArgumentNullException("channelName");
			}
			if (ChannelExists(channelName))
			{
				throw new DuplicateChannelNameException(string.Format(CultureInfo.InvariantCulture, "A channel with the name '{0}' already exists", channelName));
			}
			Channel channel = new Channel(XidMLVersion) { VendorName = channelName, Direction = direction };
			DoChannelHousekeeping(channel);
			IXidMLNode channelsNode = GetChannelsNode();
			channelsNode.AppendXMLTree(channel.RootXidMLNode.OuterXml);
			Update();
			return channel;
		}

		/// <summary>
		/// Update runs only when a channel node was actually deleted; a missing name throws
		/// NonExistentChannelException.
		/// </summary>
		public void RemoveChannel(string channelName)
		{
			if (string.IsNullOrEmpty(channelName))
			{
				throw new ArgumentNullException("channelName");
			}
			IXidMLNode channelNode = GetChannelNodeUsingName(channelName);
			if (channelNode != null)
			{
				channelNode.DeleteSelf();
				Update();
			}
			else
			{
				throw new NonExistentChannelException(string.Format(CultureInfo.InvariantCulture, "Nonexistent channel '{0}'", channelName));
			}
		}

		/// <summary>
		/// Wraps the live node found by VendorName, not a copy made from OuterXml, and leaves the
		/// cache untouched.
		/// </summary>
		public IChannel GetChannel(string channelName)
		{
			IXidMLNode channelNode = GetChannelNodeUsingName(channelName);
			if (channelNode == null)
			{
				throw new NonExistentChannelException(string.Format(CultureInfo.InvariantCulture, "Channel '{0}' does not exist", channelName));
			}
			Channel channel = new Channel(channelNode, XidMLVersion);
			DoChannelHousekeeping(channel);
			return channel;
		}

		public bool ChannelExists(string channelName)
		{
			if (string.IsNullOrEmpty(channelName))
			{
				throw new ArgumentNullException("channelName");
			}
			return GetChannelNodeUsingName(channelName) != null;
		}

		/// <summary>
		/// Builds a fresh collection on every call without using the cache.
		/// </summary>
		protected IChannelCollection GetInstrmentChannels_OLD()
		{
			XPathNavigator rootNavigator = GetXPathNavigator();
			XMLNavigatorHelper xmlNavigatorHelper = new XMLNavigatorHelper();
			xmlNavigatorHelper.SaveState(rootNavigator);

			string XPathString = @"./Channels/Channel";
			XPathNodeIterator xPathNodeIterator = rootNavigator.Select(XPathString);
			ChannelCollection channels = new ChannelCollection(xPathNodeIterator.Count);
			while (xPathNodeIterator.MoveNext())
			{
				Channel channel = new Channel(xPathNodeIterator.Current, XidMLVersion);
				DoChannelHousekeeping(channel);
				channels.Add(channel.VendorName, channel);
			}
			xmlNavigatorHelper.ResetState(rootNavigator);
			return channels;
		}

        protected IChannelCollection GetInstrmentChannels()
        {
            XPathNavigator rootNavigator = GetXPathNavigator();
            XMLNavigatorHelper xmlNavigatorHelper = new XMLNavigatorHelper();
            xmlNavigatorHelper.SaveState(rootNavigator);

            string XPathString = @"./Channels/Channel";
            XPathNodeIterator xPathNodeIterator = rootNavigator.Select(XPathString);
            ChannelCollection channels = new ChannelCollection(xPathNodeIterator.Count);
            // The cache is sized to the number of channels found the first time it is created.
            IDictionary<string, IChannel> cachedChannels = GetOrCreateChannelCache(xPathNodeIterator.Count);
            string vendorName = null;
            while (xPathNodeIterator.MoveNext())
            {
                // The VendorName attribute is read using the root navigator's namespace URI, and
                // it becomes the key both in the cache and in the returned collection.
                vendorName = xPathNodeIterator.Current.GetAttribute("VendorName", rootNavigator.NamespaceURI);

                // Cached channels are refreshed from the XML on each read, so document changes
                // are always seen.
                if (cachedChannels.ContainsKey(vendorName))
                {
                    Channel channel = new Channel(xPathNodeIterator.Current, this.XidMLVersion);
                    DoChannelHousekeeping(channel);
                    cachedChannels[vendorName] = channel;
                    // The collection receives the instance just stored in the cache, so the caller
                    // and the cache hold the same object; for example, channels C1 and C2 read
                    // twice give new objects both times, and only the second pair stays cached.
                    channels.Add(vendorName, cachedChannels[vendorName]);
                }
                else
                {
                    Channel channel = new Channel(xPathNodeIterator.Current, this.XidMLVersion);
                    DoChannelHousekeeping(channel);
                    //We havn't used TryAdd instead of Add as we want to have a Parents/Parent asscoition in the cahced
                    //so we returning the stored chcael from the cache insted of the new one we created.
                    cachedChannels.Add(vendorName, channel);
                    channels.Add(vendorName, cachedChannels[vendorName]);
                }
            }
            xmlNavigatorHelper.ResetState(rootNavigator);
            return channels;
        }
        #endregion IChannels Members


        #region IChannelGroups Members

		/// <summary>
		/// Each group is identified by its Name attribute; it takes this instrument's version and
		/// its markup goes under ./ChannelGroups, which is created when missing.
		/// </summary>
		public IChannelGroup AddChannelGroup(string groupName)
		{
			if (string.IsNullOrEmpty(groupName))
			{
				throw new ArgumentNullException("groupName");
			}
			if (ChannelGroupExists(groupName))
			{
				throw new DuplicateChannelGroupNameException(string.Format(CultureInfo.InvariantCulture, "A channel group with the name '{0}' already exists", groupName));
			}
			ChannelGroup channelGroup = new ChannelGroup(XidMLVersion) { Name = groupName };
			DoChannelGroupHousekeeping(channelGroup);
			IXidMLNode channelGroupsNode = GetChannelGroupsNode();
			channelGroupsNode.AppendXMLTree(channelGroup.RootXidMLNode.OuterXml);
			// The returned group reports later changes back through its update delegate.
			Update();
			return channelGroup;
		}

		/// <summary>
		/// Resolves to the name-based overload, using the group's current Name.
		/// </summary>
		public void RemoveChannelGroup(IChannelGroup channel)
		{
			if (channel == null)
			{
				throw new ArgumentNullException("channelGroup");
			}
			RemoveChannelGroup(channel.Name);
		}

		/// <summary>
		/// Update runs only after a node was deleted; a missing group throws
		/// NonExistentChannelGroupException.
		/// </summary>
		public void RemoveChannelGroup(string groupName)
		{
			if (string.IsNullOrEmpty(groupName))
			{
				throw new ArgumentNullException("groupName");
			}
			IXidMLNode channelGroupNode = GetChannelGroupNodeUsingName(groupName);
			if (channelGroupNode != null)
			{
				channelGroupNode.DeleteSelf();
				Update();
			}
			else
			{
				throw new NonExistentChannelGroupException(string.Format(CultureInfo.InvariantCulture, "Nonexistent channel '{0}'", groupName));
			}
		}

		public bool ChannelGroupExists(string groupName)
		{
			if (string.IsNullOrEmpty(groupName))
			{
				throw new ArgumentNullException("groupName");
			}
			return GetChannelGroupNodeUsingName(groupName) != null;
		}

        /// <summary>
        /// Each group is parsed from its own markup, with this instrument's version, so the
        /// returned objects are separate copies.
        /// </summary>
        protected IChannelGroupCollection GetInstrumentChannelGroups()
		{
			ChannelGroupCollection channelGroups = new ChannelGroupCollection();
			XPathNavigator rootNavigator = GetXPathNavigator();

			XMLNavigatorHelper xmlNavigatorHelper = new XMLNavigatorHelper();
			xmlNavigatorHelper.SaveState(rootNavigator);

            string XPathString = @"./ChannelGroups/ChannelGroup";
			XPathNodeIterator xPathNodeIterator = rootNavigator.Select(XPathString);
			while (xPathNodeIterator.MoveNext())
			{
                ChannelGroup channelGroup = new ChannelGroup(xPathNodeIterator.Current.OuterXml,XidMLVersion);
				// The stored parent is this instrument, and its update delegate is set.
				DoChannelGroupHousekeeping(channelGroup);
				channelGroups.Add(channelGroup.Name, channelGroup);
			}

			xmlNavigatorHelper.ResetState(rootNavigator);
			return channelGroups;

		}
	
		#endregion IChannelGroups Members

		#region IInstrument child instruments

		/// <summary>
		/// Matches a Location under ./Instruments by its Name attribute.
		/// </summary>
		public bool InstrumentLocationExists(string locationName)
		{
			if (string.IsNullOrEmpty(locationName))
			{
				throw new ArgumentNullException("locationName");
			}
			return GetLocationNode(locationName) != null;
		}

		/// <summary>
		/// Creates an empty Location under ./Instruments, which is itself created when missing, and
		/// wires it to UpdateInstrumentLocationDelegate before returning it.
		/// </summary>
		public IInstrumentLocation AddInstrumentLocation(string locationName)
		{
			if (string.IsNullOrEmpty(locationName))
			{
				throw new ArgumentNullException("locationName");
			}
			if (InstrumentLocationExists(locationName))
			{
				throw new InstrumentLocationAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "Location '{0}' already exists", locationName));
			}
			IXidMLNode instrumentsNode = GetInstrumentsNode();
			InstrumentLocation location = new InstrumentLocation() { Name = locationName };
			DoInstrumentLocationHousekeeping(location);
			instrumentsNode.AppendXMLTree(location.RootXidMLNode.OuterXml);
			Update();
			return location;
		}

		/// <summary>
		/// Deleting the location also deletes any instrument inside it; unlike
		/// RemoveChildInstrument, the file's component index is not changed here.
		/// </summary>
		public void RemoveInstrumentLocation(string locationName)
		{
			if (string.IsNullOrEmpty(locationName))
			{
				throw new ArgumentNullException("locationName");
			}
			IXidMLNode locationNode = GetLocationNode(locationName);
			if (locationNode != null)
			{
				locationNode.DeleteSelf();
			}
			else
			{
				throw new NonExistentInstrumentLocationException(string.Format(CultureInfo.InvariantCulture, "Nonexistent location '{0}'", locationName));
			}
			Update();
		}

		public bool ChildInstrumentExists(string instrumentName)
		{
			if (string.IsNullOrEmpty(instrumentName))
			{
				throw new ArgumentNullException("instrumentName");
			}
			return GetInstrumentNodeUsingInstrumentName(instrumentName) != null;
		}

		/// <summary>
		/// An occupied location is rejected first; after that an existing empty location is reused,
		/// or a new one is created for a name not yet present.
		/// </summary>
		public void AddChildInstrument(IInstrument instrument, string locationName)
		{
			if (instrument == null)
			{
				throw new ArgumentNullException("instrument");
			}
			if (string.IsNullOrEmpty(locationName))
			{
				throw new ArgumentNullException("locationName");
			}
			if (ChildInstrumentExistsAtLocation(locationName))
			{
				throw new InstrumentLocationOccupiedException(string.Format(CultureInfo.InvariantCulture, "Instrument location '{0}' already occupied.", locationName));
			}
			IInstrumentLocation location = null;
			if (InstrumentLocationExists(locationName))
			{
				location = GetInstrumentLocation(locationName);
			}
			else
			{
				location = AddInstrumentLocation(locationName);
			}
			// The assignment is made on a location wrapper wired to
			// UpdateInstrumentLocationDelegate, which writes the location back into this
			// instrument's XML.
			location.Instrument = instrument;
			// The child is registered with the global component list after it has been placed.
			AddComponentToGlobalComponentList(instrument);
		}

		/// <summary>
		/// Finds the instrument by its Name attribute in any location and deletes only the
		/// Instrument element, so its Location remains, now empty.
		/// </summary>
		public void RemoveChildInstrument(string instrumentName)
		{
			if (string.IsNullOrEmpty(instrumentName))
			{
				throw new ArgumentNullException("instrumentName");
			}
			IXidMLNode instrumentNode = GetInstrumentNodeUsingInstrumentName(instrumentName);
			if (instrumentNode != null)
			{
				instrumentNode.DeleteSelf();
			}
			else
			{
				throw new NoInstrumentFoundException(string.Format(CultureInfo.InvariantCulture, "Instrument '{0}' does not exist", instrumentName));
			}
			Dictionary<string, IFtiComponent> instrumentComponents = null;
			// When attached to a file, the name is also removed from the file's 'InstrumentSet'
			// component index.
			if (ParentXidMLFile != null && (ParentXidMLFile as XidMLFile).mComponentTypes.TryGetValue("InstrumentSet", out instrumentComponents))
			{
				if (instrumentComponents.ContainsKey(instrumentName))
				{
					instrumentComponents.Remove(instrumentName);
				}
			}
			Update();
		}

		/// <summary>
		/// Both locations are checked first: the source must hold an instrument and the target must
		/// not.
		/// </summary>
		public void MoveInstrument(string fromLocationName, string toLocationName)
		{
			if (string.IsNullOrEmpty(fromLocationName))
			{
				throw new ArgumentNullException("fromLocationName");
			}
			if (string.IsNullOrEmpty(toLocationName))
			{
				throw new ArgumentNullException("toLocationName");
			}
			if (!ChildInstrumentExistsAtLocation(fromLocationName))
			{
				throw new NoInstrumentFoundException(string.Format(CultureInfo.InvariantCulture, "No instrument at location '{0}", fromLocationName));
			}
			if (ChildInstrumentExistsAtLocation(toLocationName))
			{
				throw new InstrumentLocationOccupiedException(string.Format(CultureInfo.InvariantCulture, "There is already an instrument at location '{0}", toLocationName));
			}
			IInstrument instrument = GetChildInstrumentUsingLocation(fromLocationName);
			// The copy is taken before removal because RemoveChildInstrument deletes the source
			// node; Clone keeps the full XML, unlike ShallowClone.
			IInstrument movedInstrument = instrument.Clone() as IInstrument;
			RemoveChildInstrument(instrument.Name);
			// For example, moving 'X' from 'L1' to 'L2' deletes Instrument X from L1, which stays
			// empty, then places the copy at L2, creating L2 when it is missing.
			AddChildInstrument(movedInstrument, toLocationName);
			Update();
		}

		public string GetChildInstrumentLocation(string instrumentName)
		{
			if (string.IsNullOrEmpty(instrumentName))
			{
				throw new ArgumentNullException("instrumentName");
			}
			// Selects the Location that has a direct Instrument child with that Name and returns
			// the location's Name attribute.
			IXidMLNode locationNode = GetLocationNodeUsingInstrumentName(instrumentName);
			if (locationNode != null)
			{
				return locationNode.GetAttributeValue("Name");
			}
			else
			{
				throw new NoInstrumentFoundException(string.Format(CultureInfo.InvariantCulture, " No instrument found at location '{0}'.", instrumentName));
			}
		}

		/// <summary>
		/// A missing location and an empty location give different exceptions; the instrument
		/// returned is a copy parsed from OuterXml, whose edits come back through
		/// UpdateChildInstrumentDelegate.
		/// </summary>
		public IInstrument GetChildInstrumentUsingLocation(string locationName)
		{
			if (string.IsNullOrEmpty(locationName))
			{
				throw new ArgumentNullException("locationName");
			}
			if (!InstrumentLocationExists(locationName))
			{
				throw new NonExistentInstrumentLocationException(string.Format(CultureInfo.InvariantCulture, "Location '{0}' does not exist.", locationName));
			}
			IXidMLNode instrumentNode = GetInstrumentNodeUsingLocationName(locationName);
			if (instrumentNode != null)
			{
				Instrument instrument = new Instrument(instrumentNode.OuterXml);
				DoInstrumentHousekeeping(instrument);
				return instrument;
			}
			else
			{
				throw new NoInstrumentFoundException(string.Format(CultureInfo.InvariantCulture, " No instrument found at location '{0}'.", locationName));
			}
		}

		/// <summary>
		/// The instrument is matched by its Name attribute in any location and returned as a wired
		/// copy, in the same way as the location-based lookup.
		/// </summary>
		public IInstrument GetChildInstrumentUsingName(string instrumentName)
		{
			if (string.IsNullOrEmpty(instrumentName))
			{
				throw new ArgumentNullException("instrumentName");
			}
			IXidMLNode instrumentNode = GetInstrumentNodeUsingInstrumentName(instrumentName);
			if (instrumentNode != null)
			{
				Instrument instrument = new Instrument(instrumentNode.OuterXml);
				DoInstrumentHousekeeping(instrument);
				return instrument;
			}
			else
			{
				throw new NoInstrumentFoundException(string.Format(CultureInfo.InvariantCulture, "{0}", instrumentName));
			}
		}

		/// <summary>
		/// Has no argument check; returns false both for an empty location and for one that does
		/// not exist.
		/// </summary>
		public bool ChildInstrumentExistsAtLocation(string locationName)
		{
			return GetInstrumentNodeUsingLocationName(locationName) != null;
		}

		/// <summary>
		/// Wraps the Location node found by name and wires it to this instrument; a missing name
		/// throws NonExistentInstrumentLocationException.
		/// </summary>
		public IInstrumentLocation GetInstrumentLocation(string locationName)
		{
			if (string.IsNullOrEmpty(locationName))
			{
				throw new ArgumentNullException("locationName");
			}
			IXidMLNode locationNode = GetLocationNode(locationName);
			if (locationNode != null)
			{
				InstrumentLocation location = new InstrumentLocation(locationNode);
				DoInstrumentLocationHousekeeping(location);
				return location;
			}
			else
			{
				throw new NonExistentInstrumentLocationException(string.Format(CultureInfo.InvariantCulture, "{0}", locationName));
			}
		}

		/// <summary>
		/// Each location is parsed from its own markup with this instrument's version and keyed by
		/// its Name.
		/// </summary>
		protected IInstrumentLocationCollection GetInstrumentLocations()
		{
			InstrumentLocationCollection instrumentLocations = new InstrumentLocationCollection();
			XPathNavigator rootNavigator = GetXPathNavigator();

			XMLNavigatorHelper xmlNavigatorHelper = new XMLNavigatorHelper();
			xmlNavigatorHelper.SaveState(rootNavigator);

			string XPathString = @"./Instruments/Location";
			XPathNodeIterator xPathNodeIterator = rootNavigator.Select(XPathString);
			while (xPathNodeIterator.MoveNext())
			{
				InstrumentLocation instrumentLocation = new InstrumentLocation(xPathNodeIterator.Current.OuterXml, XidMLVersion);
				DoInstrumentLocationHousekeeping(instrumentLocation);
				instrumentLocations.Add(instrumentLocation.Name, instrumentLocation);
			}

			xmlNavigatorHelper.ResetState(rootNavigator);
			return instrumentLocations;
		}

        /// <summary>
        /// Only Instrument elements sitting directly in a Location are returned, each parsed from
        /// its own markup with this instrument's version and wired up.
        /// </summary>
        protected IInstrumentCollection GetChildInstruments()
		{
            InstrumentCollection instruments = new InstrumentCollection();
			XPathNavigator rootNavigator = GetXPathNavigator();

			XMLNavigatorHelper xmlNavigatorHelper = new XMLNavigatorHelper();
			xmlNavigatorHelper.SaveState(rootNavigator);

			string XPathString = @"./Instruments/Location/Instrument";
			XPathNodeIterator xPathNodeIterator = rootNavigator.Select(XPathString);
			while (xPathNodeIterator.MoveNext())
			{
				Instrument instrument = new Instrument(xPathNodeIterator.Current.OuterXml, XidMLVersion);
				DoInstrumentHousekeeping(instrument);
				instruments.Add(instrument.Name, instrument);
			}

			xmlNavigatorHelper.ResetState(rootNavigator);
			return instruments;
		}
	
		#endregion IInstrument child instruments

		/// <summary>
		/// Callback signatures that child wrappers use to report changes to this instrument.
		/// </summary>
		internal delegate void InstrumentLocationUpdateDelegate(IInstrumentLocation location);
		internal delegate void LinkUpdateDelegate(ILink link);
		internal delegate void ChannelUpdateDelegate(IChannel channel);
		internal delegate void ChannelGroupUpdateDelegate(IChannelGroup channel);
        internal delegate void ParameterUpdateDelegate(IParameter parameter);
        internal delegate void ParameterReferenceUpdateDelegate(string name, IParameterReference parameter);
        internal delegate void ProcessUpdateDelegate(Process process, ProcessLocationContext locationContext);
        internal delegate void SettingUpdateDelegate(ISetting setting);
        internal delegate void SpecificationUpdateDelegate(ISpecification specification);

		/// <summary>
		/// Each of these forwards to a protected virtual method, so a subclass override also covers
		/// changes that arrive through the delegates.
		/// </summary>
		internal void UpdateSettingDelegate(ISetting setting)
		{
			UpdateSetting(setting);
		}

		internal void UpdateSpecificationDelegate(ISpecification specification)
		{
			UpdateSpecification(specification);
		}

		internal void UpdateInstrumentLocationDelegate(IInstrumentLocation location)
		{
			UpdateInstrumentLocation(location);
		}

		internal void UpdateChildInstrumentDelegate(IInstrument instrument)
		{
			UpdateChildInstrument(instrument);
		}

		internal void UpdateChannelDelegate(IChannel channel)
		{
            UpdateChannel(channel);
		}

		internal void UpdateChannelGroupDelegate(IChannelGroup channelGroup)
		{
			UpdateChannelGroup(channelGroup);
		}

        /// <summary>
        /// Unlike the other callbacks, this one does not splice the parameter's markup back into
        /// the XML; it only calls Update.
        /// </summary>
        internal void UpdateParameterDelegate(IParameter parameter)
        {
            Update();
        }

        /// <summary>
        /// name is the reference's name before the change and parameterReference holds its new
        /// state; for example, a rename from P1 to P2 requires a reference with text P1 to exist
        /// and none with text P2, then P1's node is replaced by the reference's node.
        /// </summary>
        internal void UpdateParameterReferenceDelegate(string name, IParameterReference parameterReference)
        {
            if (String.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            if (parameterReference == null)
            {
                throw new ArgumentNullException("parameterReferecne");
            }
            if (GetInstrumentParameterReferenceNodeUsingName(name) == null)
            {
                throw new NonExistentParameterReferenceException(string.Format(CultureInfo.InvariantCulture, "Parameter '{0}' does not appear to exist", name));
            }
            // The clash check runs only when the name has changed, so an edit that keeps the same
            // name never collides with itself.
            if (name != parameterReference.Name)
            {
                if (GetInstrumentParameterReferenceNodeUsingName(parameterReference.Name) != null)
                {
                    throw new ParameterReferenceAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "Parameter '{0}' already exists", name));
                }

            }
            IXidMLNode parameterNode = (parameterReference as ParameterReference).GetRootXidMLNode();
            // The old name locates the node to replace, because the XML still holds it at this
            // point.
            string xpathString = string.Format(@"./Parameters/ParameterReference[.=""{0}""]", name);
            IXidMLNode pointOfUpdateNode = GetRootXidMLNode().SelectSingleNode(xpathString);
            if (pointOfUpdateNode != null)
            {
                pointOfUpdateNode.ReplaceSelf(parameterNode);
            }
            else
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, xpathString));
            }
            Update();
        }

        internal void UpdateProcessDelegate(IProcess process, ProcessLocationContext locationContext)
        {
            UpdateProcess(process, locationContext);
        }

		/// <summary>
		/// Returns whatever SelectNodeValue yields for ./Manufacturer/Name, including when no such
		/// element exists.
		/// </summary>
		protected string GetManufacturerName()
		{
			return GetRootXidMLNode().SelectNodeValue("./Manufacturer/Name");
		}

		/// <summary>
		/// Rejects null, while an empty string is allowed and stored as an empty name.
		/// </summary>
		protected void SetManufacturerName(string manufacturer)
		{
			if (manufacturer == null)
				throw new ArgumentNullException("manufacturer");

			// GetManufacturerNode creates the element when it is missing, so the else branch below
			// is reached only if that creation produced no node.
			IXidMLNode manufacturerNode = GetManufacturerNode();
			if (manufacturerNode != null)
			{
				IXidMLNode nameNode = manufacturerNode.SelectSingleNode("./Name");
				if (nameNode != null)
				{
					nameNode.SetValue(manufacturer);
				}
				else
				{
					// The name is escaped before it is put into markup; PrependXMLTree makes
					// Name the first child of Manufacturer.
					string nameNodeString = "<Name>" + SecurityElement.Escape(manufacturer) + "</Name>";
					manufacturerNode.PrependXMLTree(nameNodeString);
				}
			}
			else
			{
				throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture, "No 'Manufacturer' element"));
			}
			Update();
		}

		/// <summary>
		/// Keeps the Manufacturer children in the order Name, PartReference, SerialNumber: a new
		/// element goes after Name when present, otherwise before SerialNumber, otherwise first.
		/// </summary>
		protected void SetPartReference(string partReference)
		{
			if (partReference == null)
				throw new ArgumentNullException("partReference");

			IXidMLNode manufacturerNode = GetManufacturerNode();
			IXidMLNode partReferenceNode	= manufacturerNode.SelectSingleNode("./PartReference");
			if (partReferenceNode != null)
			{
				partReferenceNode.Value = partReference;
			}
			else
			{
				string partRefStr = "<PartReference>" + SecurityElement.Escape(partReference) + "</PartReference>";
				IXidMLNode nameNode			= manufacturerNode.SelectSingleNode("./Name");
				if (nameNode != null)
				{
					nameNode.InsertXMLTreeAfter(partRefStr);
				}
				else
				{
					IXidMLNode serialNumberNode	= manufacturerNode.SelectSingleNode("./SerialNumber");
					if (serialNumberNode != null)
					{
						serialNumberNode.InsertXMLTreeBefore(partRefStr);
					}
					else
					{
						manufacturerNode.PrependXMLTree(partRefStr);
					}
				}
			}

			// Finishes with UpdateFileNavigator(this) instead of Update.
			UpdateFileNavigator(this);
		}

		protected string GetPartReference()
		{
			return GetRootXidMLNode().SelectNodeValue("./Manufacturer/PartReference");
		}

		protected string GetSerialNumber()
		{
			return GetRootXidMLNode().SelectNodeValue("./Manufacturer/SerialNumber");
		}

		
		/// <summary>
		/// Places a new element after PartReference, otherwise after Name, otherwise first; for
		/// example, with only Name present the result is Name, SerialNumber, and a later
		/// SetPartReference inserts between them.
		/// </summary>
		protected void SetSerialNumber(string serialNumber)
		{
			if (serialNumber == null)
				throw new ArgumentNullException("serialNumber");

			IXidMLNode manufacturerNode		= GetManufacturerNode();
			IXidMLNode serialNumberNode		= manufacturerNode.SelectSingleNode("./SerialNumber");
			if (serialNumberNode != null)
			{
				serialNumberNode.SetValue(serialNumber);
			}
			else
			{
				string serialNumberString		= "<SerialNumber>" + SecurityElement.Escape(serialNumber) + "</SerialNumber>";
				IXidMLNode partReferenceNode		= manufacturerNode.SelectSingleNode("./PartReference");
				if (partReferenceNode != null)
				{
					partReferenceNode.InsertXMLTreeAfter(serialNumberString);
				}
				else
				{
					IXidMLNode nameNode				= manufacturerNode.SelectSingleNode("./Name");
					if (nameNode != null)
					{
						nameNode.InsertXMLTreeAfter(serialNumberString);
					}
					else
					{
						manufacturerNode.PrependXMLTree(serialNumberString);
					}
				}
			}

			
			UpdateFileNavigator(this);
		}

		/// <summary>
		/// Each setting is parsed from its own markup and wired to UpdateSettingDelegate with this
		/// instrument as its parent.
		/// </summary>
		protected ISettingCollection GetInstrmentSettings()
		{
			SettingCollection settings = new SettingCollection();
			XPathNavigator rootNavigator = GetXPathNavigator();

			XMLNavigatorHelper xmlNavigatorHelper = new XMLNavigatorHelper();
			xmlNavigatorHelper.SaveState(rootNavigator);

			string XPathString = @"./Settings/Setting";
			XPathNodeIterator xPathNodeIterator = rootNavigator.Select(XPathString);
			while (xPathNodeIterator.MoveNext())
			{
				Setting setting = new Setting(xPathNodeIterator.Current.OuterXml);
				DoSettingHousekeeping(setting);
				settings.Add(setting.Name, setting);
			}
			xmlNavigatorHelper.ResetState(rootNavigator);

			return settings;
		}

		/// <summary>
		/// Returns the text of the first Name child of the node given.
		/// </summary>
		private string GetName(XPathNavigator xPathNavigator)
		{
			XPathNavigator nameNode = xPathNavigator.SelectSingleNode("./Name");
			return nameNode.Value;
		}

		/// <summary>
		/// Wiring is done inline: each specification gets UpdateSpecificationDelegate and this
		/// instrument as parent, matching what DoSpecificationHousekeeping sets.
		/// </summary>
		protected ISpecificationCollection GetInstrmentSpecifications()
		{
			SpecificationCollection specifications = new SpecificationCollection();
			XPathNavigator rootNavigator = GetXPathNavigator();

			XMLNavigatorHelper xmlNavigatorHelper = new XMLNavigatorHelper();
			xmlNavigatorHelper.SaveState(rootNavigator);

			string XPathString = @"./Specifications/Specification";
			XPathNodeIterator xPathNodeIterator = rootNavigator.Select(XPathString);
            while (xPathNodeIterator.MoveNext())
            {
                Specification specification = new Specification(xPathNodeIterator.Current.OuterXml) { UpdateDelegate = this.UpdateSpecificationDelegate };
                specification.StoreParentComponent(this);
                specifications.Add(specification.Name, specification);
            }
			xmlNavigatorHelper.ResetState(rootNavigator);

			return specifications;
		}


        /// <summary>
        /// The helper builds the collection, and every process in it is then wired to this
        /// instrument.
        /// </summary>
        protected IProcessCollection GetProcesses()
        {
            IProcessCollection processes = ProcessesHelper.GetProcesses(GetRootXidMLNode(),this.XidMLVersion);
            foreach (IProcess process in processes)
            {
                DoProcessHousekeeping(process);
            }
            return processes;
        }


		/// <summary>
		/// Replaces the child's node with the child's current root node, then propagates the change
		/// further up.
		/// </summary>
		protected virtual void UpdateChildInstrument(IInstrument instrument)
		{
			if (instrument == null)
			{
				throw new ArgumentNullException("location");
			}
			IXidMLNode docNode = GetRootXidMLNode();

			IXidMLNode instrumentNode = (instrument as Instrument).GetRootXidMLNode();

			// Matches by the child's name before a rename in progress, else by its current name.
			string nameBeforeRename = (instrument as Instrument).mNameBeforeRename;
			string xpathString = string.Format(@"./Instruments/Location/Instrument[@Name=""{0}""]", nameBeforeRename ?? instrument.Name);
			IXidMLNode pointOfUpdateNode = docNode.SelectSingleNode(xpathString);
			if (pointOfUpdateNode != null)
			{
				// Once the swap is done, the child's recorded old name is cleared, so a later
				// update matches the new name.
				pointOfUpdateNode.ReplaceSelf(instrumentNode);
				(instrument as Instrument).mNameBeforeRename = null;
                Update();
			}
			else
			{
				// When no node matches, the XPath that failed becomes the exception message.
				throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, xpathString));
			}
			
		}

		/// <summary>
		/// The Location is matched by the wrapper's current Name, and its whole element, including
		/// any instrument inside, is replaced.
		/// </summary>
		protected virtual void UpdateInstrumentLocation(IInstrumentLocation location)
		{
			if (location == null)
			{
				throw new ArgumentNullException("location");
			}
			IXidMLNode docNode = GetRootXidMLNode();

			IXidMLNode locationNode = (location as InstrumentLocation).GetRootXidMLNode();

				string xpathString = string.Format(@"./Instruments/Location[@Name=""{0}""]", location.Name);
			IXidMLNode pointOfUpdateNode= docNode.SelectSingleNode(xpathString);
			if (pointOfUpdateNode != null)
			{
				pointOfUpdateNode.ReplaceSelf(locationNode);
                Update();
			}
			else
			{
				throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, xpathString));
			}
		}

		/// <summary>
		/// Matches the channel node by its current VendorName through GetNodeAtXPath, replaces it
		/// with the channel's root node and propagates.
		/// </summary>
		protected virtual void UpdateChannel(IChannel channel)
		{
			if (channel == null)
			{
				throw new ArgumentNullException("channel");
			}
			IXidMLNode docNode = GetRootXidMLNode();
			IXidMLNode channelNode = (channel as Channel).GetRootXidMLNode();
			string xpathString = string.Format(@"./Channels/Channel[@VendorName=""{0}""]", channel.VendorName);
			GetNodeAtXPath(xpathString).ReplaceSelf(channelNode);
            Update();
		}

		/// <summary>
		/// Matches on the group's current Name attribute; when nothing matches, a processing
		/// exception carries the XPath.
		/// </summary>
		protected virtual void UpdateChannelGroup(IChannelGroup channelGroup)
		{
			if (channelGroup == null)
			{
				throw new ArgumentNullException("channelGroup");
			}
			IXidMLNode docNode = GetRootXidMLNode();
			IXidMLNode channelGroupNode = (channelGroup as ChannelGroup).GetRootXidMLNode();
			string xpathString = string.Format(@"./ChannelGroups/ChannelGroup[@Name=""{0}""]", channelGroup.Name);
			IXidMLNode pointOfUpdateNode = docNode.SelectSingleNode(xpathString);
			if (pointOfUpdateNode != null)
			{
				pointOfUpdateNode.ReplaceSelf(channelGroupNode);
				Update();
			}
			else
			{
				throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, xpathString));
			}
		}

        /// <summary>
        /// Matches the Setting whose Name child text equals the setting's current name, replaces it
        /// and propagates.
        /// </summary>
        protected virtual void UpdateSetting(ISetting setting)
        {
            if (setting == null)
            {
                throw new ArgumentNullException("setting");
            }
            IXidMLNode docNode = GetRootXidMLNode();
            IXidMLNode settingNode = (setting as Setting).GetRootXidMLNode();
            string xpathString = string.Format(@"./Settings/Setting[Name[.=""{0}""]]", setting.Name);
            IXidMLNode pointOfUpdateNode = docNode.SelectSingleNode(xpathString);
            if (pointOfUpdateNode != null)
            {
                pointOfUpdateNode.ReplaceSelf(settingNode);
                Update();
            }
            else
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, xpathString));
            }
        }

        /// <summary>
        /// Same replacement as UpdateSetting, applied under ./Specifications.
        /// </summary>
        protected virtual void UpdateSpecification(ISpecification specification)
        {
            if (specification == null)
            {
                throw new ArgumentNullException("specification");
            }
            IXidMLNode docNode = GetRootXidMLNode();
            IXidMLNode specificationNode = (specification as Specification).GetRootXidMLNode();
            string xpathString = string.Format(@"./Specifications/Specification[Name[.=""{0}""]]", specification.Name);
            IXidMLNode pointOfUpdateNode = docNode.SelectSingleNode(xpathString);
            if (pointOfUpdateNode != null)
            {
                pointOfUpdateNode.ReplaceSelf(specificationNode);
                Update();
            }
            else
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, xpathString));
            }
        }

        /// <summary>
        /// Finding and replacing the process node is left to ProcessesHelper with the given
        /// location context; Update follows.
        /// </summary>
        protected virtual void UpdateProcess(IProcess process, ProcessLocationContext locationContext)
        {
            ProcessesHelper.UpdateProcess(GetRootXidMLNode(), process, locationContext);
            Update();
        }

        /// <summary>
        /// Gives a child instrument this instrument as parent and the same file, and routes its
        /// Update into UpdateChildInstrumentDelegate, so a change inside the child replaces its
        /// node here and then moves further up.
        /// </summary>
        private void DoInstrumentHousekeeping(IInstrument instrument)
		{
			(instrument as Instrument).StoreParentComponent(this);
            (instrument as Instrument).StoreParentXidMLFile(GetParentXidMLFile());
            (instrument as Instrument).UpdateDelegate = this.UpdateChildInstrumentDelegate;
		}

		/// <summary>
		/// Locations get the same parent, file and delegate wiring, so assigning an instrument to
		/// one writes the whole Location back.
		/// </summary>
		private void DoInstrumentLocationHousekeeping(IInstrumentLocation location)
		{

			(location as InstrumentLocation).StoreParentComponent(this);
            (location as InstrumentLocation).StoreParentXidMLFile(GetParentXidMLFile());
            (location as InstrumentLocation).UpdateDelegate = this.UpdateInstrumentLocationDelegate;
		}

		/// <summary>
		/// The file is taken from the ParentXidMLFile property here, while the instrument, location
		/// and process wiring calls GetParentXidMLFile().
		/// </summary>
		private void DoChannelHousekeeping(IChannel channel)
		{
            (channel as Channel).StoreParentXidMLFile(ParentXidMLFile);
			(channel as Channel).StoreParentComponent(this);
            (channel as Channel).UpdateDelegate = this.UpdateChannelDelegate;
		}

		/// <summary>
		/// Channel groups get a parent and a delegate but no file reference.
		/// </summary>
		private void DoChannelGroupHousekeeping(IChannelGroup channelGroup)
		{
			(channelGroup as ChannelGroup).StoreParentComponent(this);
            (channelGroup as ChannelGroup).UpdateDelegate = this.UpdateChannelGroupDelegate;
		}

        private void DoProcessHousekeeping(IProcess process)
        {
            (process as Process).StoreParentComponent(this);
            (process as Process).StoreParentXidMLFile(GetParentXidMLFile());
            (process as Process).UpdateDelegate = this.UpdateProcessDelegate;
        }

        /// <summary>
        /// Parameters get a parent and UpdateParameterDelegate but no file reference.
        /// </summary>
        private void DoParameterHousekeeping(IParameter parameter)
        {
            (parameter as Parameter).StoreParentComponent(this);
            (parameter as Parameter).UpdateDelegate = this.UpdateParameterDelegate;
        }


        private void DoParameterReferenceHousekeeping(IParameterReference parameter)
        {
            (parameter as ParameterReference).StoreParentComponent(this);
            (parameter as ParameterReference).UpdateDelegate = this.UpdateParameterReferenceDelegate;
        }

        private void DoSettingHousekeeping(ISetting setting)
        {
            (setting as Setting).StoreParentComponent(this);
            (setting as Setting).UpdateDelegate = this.UpdateSettingDelegate;
        }

        private void DoSpecificationHousekeeping(ISpecification specification)
        {
            (specification as Specification).StoreParentComponent(this);
            (specification as Specification).UpdateDelegate = this.UpdateSpecificationDelegate;
        }


		/// <summary>
		/// Creates an empty Manufacturer when missing, directly after Documentation when that
		/// exists, else as the first child, and calls Update before returning so the new element is
		/// propagated.
		/// </summary>
		private IXidMLNode GetManufacturerNode()
		{
			IXidMLNode docNode = GetRootXidMLNode();
			IXidMLNode manufacturerNode = docNode.SelectSingleNode("./Manufacturer");
			if (manufacturerNode == null)
			{
				IXidMLNode documentationNode = docNode.SelectSingleNode("./Documentation");
				if (documentationNode != null)
				{
					bool isInserted = documentationNode.InsertXMLTreeAfter("<Manufacturer/>");
					if (isInserted)
					{
						// InsertXMLTreeAfter reports only success, so the new element is looked up
						// again to get its node.
						manufacturerNode = docNode.SelectSingleNode("./Manufacturer");
						if (manufacturerNode == null)
						{
							throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "No 'Manufacturer' element"));
						}
					}
					else
					{
						throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Couldn't insert 'Manufacturer' element"));
					}
				}
				else
				{
					manufacturerNode =docNode.PrependXMLTree("<Manufacturer/>");
				}
				Update();
			}
			return manufacturerNode;
		}

		/// <summary>
		/// The lookup helpers below place the given name inside a double-quoted XPath string
		/// literal.
		/// </summary>
		private IXidMLNode GetLocationNode(string locationName)
		{
			IXidMLNode docNode = GetRootXidMLNode();
			return docNode.SelectSingleNode(string.Format(@"./Instruments/Location[@Name=""{0}""]", locationName));
		}

		private IXidMLNode GetInstrumentNodeUsingLocationName(string locationName)
		{
			IXidMLNode docNode = GetRootXidMLNode();
			return docNode.SelectSingleNode(string.Format(@"./Instruments/Location[@Name=""{0}""]/Instrument", locationName));
		}

		private IXidMLNode GetInstrumentNodeUsingInstrumentName(string instrumentName)
		{
			IXidMLNode docNode = GetRootXidMLNode();
			return docNode.SelectSingleNode(string.Format(@"./Instruments/Location/Instrument[@Name=""{0}""]", instrumentName));
		}

		private IXidMLNode GetLocationNodeUsingInstrumentName(string instrumentName)
		{
			IXidMLNode docNode = GetRootXidMLNode();
			// Selects the Location that has a direct Instrument child with the given Name
			// attribute.
			return docNode.SelectSingleNode(string.Format(@"./Instruments/Location[Instrument[@Name=""{0}""]]", instrumentName));
		}

		private IXidMLNode GetInstrumentsNode()
		{
			return GetOrCreateNode("Instruments");
		}

		private IXidMLNode GetChannelNodeUsingName(string channelName)
		{
			IXidMLNode docNode = GetRootXidMLNode();
			return docNode.SelectSingleNode(string.Format(@"./Channels/Channel[@VendorName=""{0}""]", channelName));
		}

		private IXidMLNode GetChannelsNode()
		{
			return GetOrCreateNode("Channels");
		}

		private IXidMLNode GetChannelGroupNodeUsingName(string channelGroupName)
		{
			IXidMLNode docNode = GetRootXidMLNode();
			return docNode.SelectSingleNode(string.Format(@"./ChannelGroups/ChannelGroup[@Name=""{0}""]", channelGroupName));
		}

		private IXidMLNode GetChannelGroupsNode()
		{
			return GetOrCreateNode("ChannelGroups");
		}

		private IXidMLNode GetInstrumentParameterNodeUsingName(string parameterName)
		{
			IXidMLNode docNode = GetRootXidMLNode();
			return docNode.SelectSingleNode(string.Format(@"./Parameters/Parameter[@Name=""{0}""]", parameterName));
		}

        private IXidMLNode GetParameterInstanceNodeAnywhereOnInstrumentUsingName(string parameterName)
        {
			IXidMLNode docNode = GetRootXidMLNode();
			// The .// axis also searches nested child instruments.
			return docNode.SelectSingleNode(string.Format(@".//Parameter[@Name=""{0}""]", parameterName));
        }

		private IXidMLNode GetInstrumentParameterReferenceNodeUsingName(string parameterName)
		{
			IXidMLNode docNode = GetRootXidMLNode();
			// References are matched by their text content, not by an attribute.
			return docNode.SelectSingleNode(string.Format(@"./Parameters/ParameterReference[.=""{0}""]", parameterName));
		}

        private IXidMLNode GetParameterReferenceNodeAnywhereOnInstrumentUsingName(string parameterName)
        {
            IXidMLNode docNode = GetRootXidMLNode();
            return docNode.SelectSingleNode(string.Format(@".//ParameterReference[.=""{0}""]",parameterName));
        }

		private IXidMLNode GetInstrumentParametersNode()
		{
            return GetOrCreateNode("Parameters");
		}

		private IXidMLNode GetSettingNodeUsingName(string settingName)
		{
			IXidMLNode docNode = GetRootXidMLNode();
			// Name="..." compares the string value of the Setting's Name child.
			return docNode.SelectSingleNode(string.Format(@"./Settings/Setting[Name=""{0}""]", settingName));
		}

		private IXidMLNode GetSettingsNode()
		{
			return GetOrCreateNode("Settings");
		}

		private IXidMLNode GetSpecificationNodeUsingName(string specificationName)
		{
			IXidMLNode docNode = GetRootXidMLNode();
			return docNode.SelectSingleNode(string.Format(@"./Specifications/Specification[Name=""{0}""]", specificationName));
		}

		private IXidMLNode GetSpecificationsNode()
		{
			return GetOrCreateNode("Specifications");
		}

		/// <summary>
		/// Appends an empty element as the last child when missing; no Update is called here, so
		/// the caller's later Update carries the change.
		/// </summary>
		private IXidMLNode GetOrCreateNode(string nodeName)
		{
			IXidMLNode docNode = GetRootXidMLNode();
			IXidMLNode node = docNode.SelectSingleNode(string.Format("./{0}", nodeName));
			if (node == null)
			{
				node = docNode.AppendChild(nodeName);
				if (node == null)
				{
					throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Error processing XidML"));
				}
			}
			return node;
		}

        /// <summary>
        /// Three paths: a parent's delegate when one is set, else splicing into the parent
        /// component's XML, else the base behaviour for a free-standing instrument.
        /// </summary>
        internal override void Update()
        {
            if (UpdateDelegate != null)
            {
                UpdateDelegate(this);
            }
            else
            {
                if (GetParentComponent() != null)
                {
                    UpdateComponentNavigator(GetParentComponent());
                }
                else
                {
                    base.Update();
                }
            }
        }


		/// <summary>
		/// Finds this instrument by its current Name anywhere under the parent's ./Instruments,
		/// replaces that node with this instrument's root and then updates the parent, so a change
		/// climbs one level on each call.
		/// </summary>
		protected virtual void UpdateComponentNavigator(IFtiComponent component)
		{
            if (component == null)
            {
                throw new ArgumentNullException("component");
            }
            IXidMLNode docNode = GetRootXidMLNode();
			IXidMLNode componentNode = component.GetRootXidMLNode();
			string xpathString = string.Format(@"./Instruments/.//Instrument[@Name=""{0}""]", Name);
			IXidMLNode pointOfUpdateNode = componentNode.SelectSingleNode(xpathString);
			if (pointOfUpdateNode != null)
			{
				pointOfUpdateNode.ReplaceSelf(docNode);
				(component as FtiComponent).Update();
			}
			else
			{
				// When no node matches, the exception message is the XPath that was tried.
				throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, xpathString));
			}
		}

	}

}
