/*
 * Wraps one ChannelGroup element of instrument XidML and edits that element in place through XPath
 * queries on its root node. The Add, Remove and Exists members for specifications, settings,
 * parameters, parameter references, channels and nested channel groups find a child by name, throw
 * on a missing or duplicate entry, and create the Settings, Specifications, Parameters, Channels
 * or ChannelGroups container the first time it is needed. Each read of a collection property
 * builds new wrapper objects from every matching child element's XML text, saving and restoring
 * the navigator state around the walk. Adding, renaming and removing parameter references, and
 * edits sent back from parameter instances and references through the delegates this class
 * assigns, end in Update, which passes this group to whatever UpdateDelegate a parent has set.
 */
using System;
using System.Globalization;
using System.Xml.XPath;
using System.Xml.Schema;
using IXVIVEL.Localization;
using IXVIVEL.XML;
using IXVIVEL.XidML;
using IXVIVEL.XidML.Parameters;
using IXVIVEL.Common.DataTypes;


namespace IXVIVEL.XidML.Instrumentation
{
	/// <summary>
	/// Overview:
	/// ChannelGroup for instrument XidML
	/// </summary>
	internal class ChannelGroup : XidMLObject, IChannelGroup
	{
		#region Fields

		/// <summary>
		/// Callback that Update invokes with this group. It stays null until a parent assigns it
		/// through UpdateDelegate, and while it is null Update does nothing.
		/// </summary>
		internal Instrument.ChannelGroupUpdateDelegate mChannelGroupUpdateDelegate = null;

        /// <summary>
        /// XidML version chosen at construction. Channels and nested channel groups created or read
        /// here are built with it. Parameters are always built as V3_0_0 whatever this value is.
        /// </summary>
        private readonly SupportedXidMLVersions mXidMLVersion = SupportedXidMLVersions.V3_0_0;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Starts from a bare element with an empty Name attribute, so the first Add call on any
        /// kind of child has to create that child's container element.
        /// </summary>
        internal ChannelGroup(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            mXidMLVersion = version;
            string emptyXml = "<ChannelGroup Name=\"\"/>";
			this.InitialiseWithXML(emptyXml);
		}

        /// <summary>
        /// Builds the group from standalone XML text. GetChannelGroups uses this constructor to
        /// wrap each nested ChannelGroup element it reads.
        /// </summary>
        public ChannelGroup(string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
		{
            mXidMLVersion = version;
            this.InitialiseWithXML(xml);
		}

        /// <summary>
        /// Reads the ChannelGroup element through the navigator of an existing node rather than
        /// from text, then puts the navigator back where it was.
        /// </summary>
        internal ChannelGroup(IXidMLNode rootXidMLNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
		{
            mXidMLVersion = version;
			if (rootXidMLNode == null)
			{
				throw new ArgumentNullException("rootXidMLNode");
			}

			// The cast needs the concrete XidMLNode type. Any other IXidMLNode implementation
			// throws InvalidCastException here.
			XPathNavigator navigator
				= ((XidMLNode)rootXidMLNode).RootNavigator;
			XMLNavigatorHelper navHelper = new XMLNavigatorHelper();
			// The navigator's state is saved before InitialiseWithNavigator moves it and restored
			// afterwards, so the caller's navigator is left as it was found.
			navHelper.SaveState(navigator);
			this.InitialiseWithNavigator(
				navigator,
				"ChannelGroup");
			navHelper.ResetState(navigator);
		}

		#endregion Constructors

		#region Properties (ISettingsHolder)

		/// <summary>
		/// Get the name of the channelgroup
		/// </summary>
		public string Name
		{
			get
			{
				// Reads the Name attribute of the root element through GetName.
				return this.GetName();
			}
			set
			{
				// SetName goes through GetNameNode, which adds the Name attribute when it is
				// missing, so a name can be set even on XML that has none.
				this.SetName(value);
			}
		}
		#endregion Properties (ISettingsHolder)

		#region Methods (IEFAPISettingsHolder)

		/// <summary>
		/// Get the settings of this settings holder
		/// </summary>
		public ISettingCollection Settings
		{
			get
			{
				// Each read builds a new collection from the current Settings/Setting elements.
				return this.GetSettings();
			}
		}
		#endregion Properties (IEFAPISettingsHolder)

		#region Properties (ISpecificationHolder)

        /// <summary>
        /// Get the specifications of this channelGroup
        /// </summary>
        public ISpecificationCollection Specifications
        {
            get
            {
                // Each read builds a new collection from the current Specifications/Specification
                // elements.
                return this.GetSpecifications();
            }
        }
		#endregion Properties (ISpecificationHolder)

		#region Methods (ISpecificationHolder)

        /// <summary>
        /// Copies the name and value of the given specification into a new Specification, appends
        /// that object's XML under Specifications, and returns the new object rather than the
        /// argument. The argument itself is checked for null, but its Name is used as given.
        /// </summary>
        public ISpecification AddSpecification(ISpecification specification)
        {
            if (specification == null)
            {
                throw new ArgumentNullException("specification");
            }

            // A name is a duplicate when an existing Specification element has a Name child whose
            // text equals it.
            if (this.GetSpecificationNodeUsingName(specification.Name) != null)
            {
                throw new DuplicateSpecificationNameException(
                    string.Format(
                        CultureInfo.InvariantCulture, "Specification '{0}' already exists",
                        specification.Name));
            }

            Specification newSpecification = new Specification();
            newSpecification.Name = specification.Name;
            newSpecification.Value = specification.Value;
            // GetSpecificationsNode creates the Specifications element the first time a
            // specification is added.
            IXidMLNode specificationsNode = this.GetSpecificationsNode();
            specificationsNode.AppendXMLTree(newSpecification.RootXidMLNode.OuterXml);
            return newSpecification;
        }

        /// <summary>
        /// Both name and value must be non-empty. The value goes through
        /// LocalNumConverters.GetInvariantFromLocalString with typeof(string) before it is stored.
        /// </summary>
        public ISpecification AddSpecification(
            string specificationName, string specificationValue)
        {
            if (string.IsNullOrEmpty(specificationName))
            {
                throw new ArgumentNullException("specificationName");
            }
            if (string.IsNullOrEmpty(specificationValue))
            {
                throw new ArgumentNullException("specificationValue");
            }

            if (this.GetSpecificationNodeUsingName(specificationName) != null)
            {
                throw new DuplicateSpecificationNameException(
                    string.Format(
                        CultureInfo.InvariantCulture, "Specification '{0}' already exists",
                        specificationName));
            }

            Specification newSpecification = new Specification()
            {
                Name = specificationName,
                Value = LocalNumConverters.GetInvariantFromLocalString(specificationValue, typeof(string))
            };
            IXidMLNode specificationsNode
                = this.GetSpecificationsNode();
            specificationsNode.AppendXMLTree(newSpecification.RootXidMLNode.OuterXml);
            return newSpecification;
        }

        /// <summary>
        /// Same as the two-string overload, except that the caller's settingType is passed to
        /// LocalNumConverters.GetInvariantFromLocalString so the value is converted as that type.
        /// </summary>
        public ISpecification AddSpecification(
            string specificationName, string specificationValue, System.Type settingType)
        {
            if (string.IsNullOrEmpty(specificationName))
            {
                throw new ArgumentNullException("specificationName");
            }
            if (string.IsNullOrEmpty(specificationValue))
            {
                throw new ArgumentNullException("specificationValue");
            }

            if (this.GetSpecificationNodeUsingName(specificationName) != null)
            {
                throw new DuplicateSpecificationNameException(
                    string.Format(
                        CultureInfo.InvariantCulture, "Specification '{0}' already exists",
                        specificationName));
            }

            Specification newSpecification = new Specification()
            {
                Name = specificationName,
                Value = LocalNumConverters.GetInvariantFromLocalString(specificationValue, settingType)
            };
            IXidMLNode specificationsNode = this.GetSpecificationsNode();
            specificationsNode.AppendXMLTree(newSpecification.RootXidMLNode.OuterXml);
            return newSpecification;
        }

        /// <summary>
        /// Matches by the specification's Name alone and deletes the first matching element. A name
        /// that is not present throws NonExistentSpecificationException instead of being ignored.
        /// </summary>
        public void RemoveSpecification(ISpecification specification)
        {
            if (specification == null)
            {
                throw new ArgumentNullException("specification");
            }

            IXidMLNode specificationNode = this.GetSpecificationNodeUsingName(specification.Name);
            if (specificationNode != null)
            {
                specificationNode.DeleteSelf();
            }
            else
            {
                throw new NonExistentSpecificationException(
                    string.Format(
                        CultureInfo.InvariantCulture, "Nonexistent specification '{0}'",
                        specification.Name));
            }
        }

        /// <summary>
        /// Deletes the first Specification element whose Name child equals the given text. A null
        /// or empty name throws ArgumentNullException, and an unknown name throws
        /// NonExistentSpecificationException.
        /// </summary>
        public void RemoveSpecification(string specificationName)
        {
            if (string.IsNullOrEmpty(specificationName))
            {
                throw new ArgumentNullException("specificationName");
            }

            IXidMLNode specificationNode = this.GetSpecificationNodeUsingName(specificationName);
            if (specificationNode != null)
            {
                specificationNode.DeleteSelf();
            }
            else
            {
                throw new NonExistentSpecificationException(
                    string.Format(
                        CultureInfo.InvariantCulture, "Nonexistent specification '{0}'",
                        specificationName));
            }
        }

        /// <summary>
        /// Throws on a null or empty name instead of returning false.
        /// </summary>
        public bool SpecificationExists(string specificationName)
        {
            if (string.IsNullOrEmpty(specificationName))
            {
                throw new ArgumentNullException("specificationName");
            }

            return this.GetSpecificationNodeUsingName(specificationName) != null;
        }
		#endregion Methods (IEFAPISpecificationsHolder)

		#region Properties (ISettingsHolder)

        /// <summary>
        /// Copies the name and value into a new Setting, appends its XML under Settings, and
        /// returns the new object. The value is stored exactly as it was given, with no conversion.
        /// </summary>
        public ISetting AddSetting(ISetting setting)
        {
            if (setting == null)
            {
                throw new ArgumentNullException("setting");
            }

            // Settings are matched by the text of their Name child element, as specifications are.
            if (this.GetSettingNodeUsingName(setting.Name) != null)
            {
                throw new DuplicateSettingNameException(
                    string.Format(
                        CultureInfo.InvariantCulture, "Setting '{0}' already exists",
                        setting.Name));
            }

            Setting newSetting = new Setting();
            newSetting.Name = setting.Name;
            newSetting.Value = setting.Value;
            // GetSettingsNode creates the Settings element on first use. For example, on a group
            // built from the empty XML, the first AddSetting appends Settings and then the Setting
            // inside it.
            IXidMLNode settingsNode = this.GetSettingsNode();
            settingsNode.AppendXMLTree(newSetting.RootXidMLNode.OuterXml);
            return newSetting;
        }

        /// <summary>
        /// The value is passed through LocalNumConverters.GetInvariantFromLocalString with
        /// typeof(string) before being stored.
        /// </summary>
        public ISetting AddSetting(
            string settingName, string settingValue)
        {
            if (string.IsNullOrEmpty(settingName))
            {
                throw new ArgumentNullException("settingName");
            }
            if (string.IsNullOrEmpty(settingValue))
            {
                throw new ArgumentNullException("settingValue");
            }

            if (this.GetSettingNodeUsingName(settingName) != null)
            {
                throw new DuplicateSettingNameException(
                    string.Format(
                        CultureInfo.InvariantCulture, "Setting '{0}' already exists",
                        settingName));
            }

            Setting newSetting = new Setting();
            newSetting.Name = settingName;
            newSetting.Value = LocalNumConverters.GetInvariantFromLocalString(settingValue, typeof(string));
            IXidMLNode settingsNode = this.GetSettingsNode();
            settingsNode.AppendXMLTree(newSetting.RootXidMLNode.OuterXml);
            return newSetting;
        }
        //Version with settingType
        public ISetting AddSetting(
            string settingName, string settingValue, System.Type settingType)
        {
            if (string.IsNullOrEmpty(settingName))
            {
                throw new ArgumentNullException("settingName");
            }
            if (string.IsNullOrEmpty(settingValue))
            {
                throw new ArgumentNullException("settingValue");
            }

            if (this.GetSettingNodeUsingName(settingName) != null)
            {
                throw new DuplicateSettingNameException(
                    string.Format(
                        CultureInfo.InvariantCulture, "Setting '{0}' already exists",
                        settingName));
            }

            // The caller's settingType decides how LocalNumConverters.GetInvariantFromLocalString
            // converts the value.
            Setting newSetting = new Setting()
            {
                Name = settingName,
                Value = LocalNumConverters.GetInvariantFromLocalString(settingValue, settingType)
            };
            IXidMLNode settingsNode = this.GetSettingsNode();
            settingsNode.AppendXMLTree(newSetting.RootXidMLNode.OuterXml);
            return newSetting;
        }

        /// <summary>
        /// Deletes by the setting's Name. A name that matches nothing throws
        /// NonExistentSettingException.
        /// </summary>
        public void RemoveSetting(ISetting setting)
        {
            if (setting == null)
            {
                throw new ArgumentNullException("setting");
            }

            IXidMLNode settingNode = this.GetSettingNodeUsingName(setting.Name);
            if (settingNode != null)
            {
                settingNode.DeleteSelf();
            }
            else
            {
                throw new NonExistentSettingException(
                    string.Format(
                        CultureInfo.InvariantCulture, "Nonexistent setting '{0}'",
                        setting.Name));
            }
        }

        /// <summary>
        /// Deletes the first Settings/Setting element whose Name child equals settingName. A null
        /// or empty name throws, and so does a missing one.
        /// </summary>
        public void RemoveSetting(string settingName)
        {
            if (string.IsNullOrEmpty(settingName))
            {
                throw new ArgumentNullException("settingName");
            }

            IXidMLNode settingNode = this.GetSettingNodeUsingName(settingName);
            if (settingNode != null)
            {
                settingNode.DeleteSelf();
            }
            else
            {
                throw new NonExistentSettingException(
                    string.Format(
                        CultureInfo.InvariantCulture, "Nonexistent setting '{0}'",
                        settingName));
            }
        }

        /// <summary>
        /// Throws ArgumentNullException on a null or empty name instead of returning false.
        /// </summary>
        public bool SettingExists(string settingName)
        {
            if (string.IsNullOrEmpty(settingName))
            {
                throw new ArgumentNullException("settingName");
            }

            return this.GetSettingNodeUsingName(settingName) != null;
        }
		#endregion Methods (IEFAPISettingsHolder)

		#region Properties (IParameterHolder)

        /// <summary>
        /// Parameters built here get the parent component but no update delegate, so changes made
        /// to them are not reported back through Update.
        /// </summary>
        public IParameterCollection Parameters
        {
            get
            {
                return GetParameters();
            }
        }

        /// <summary>
        /// Parameter references built here get both the parent component and
        /// UpdateParameterReference as their delegate, so their edits can be written back into this
        /// element.
        /// </summary>
        public IParameterReferenceCollection ParameterReferences
        {
            get
            {
                return GetParameterReferences();
            }
        }

        /// <summary>
        /// Reads the same Parameters/Parameter elements as Parameters, but GetInstanceParameters
        /// also wires each one to UpdateParameter.
        /// </summary>
        public IXVIVEL.XidML.Parameters.IParameterCollection ParameterInstances
        {
            get
            {
                return GetInstanceParameters();
            }
        }
		#endregion Properties (IParameterHolder)

		#region Methods (IParameterHolder)

        /// <summary>
        /// Add a new parameter to the parameters collection
        /// </summary>
        /// <param name="parameter"></param>
        public IParameter AddParameter(IParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            // The new Parameter is built from the name alone, and its XML is appended under
            // Parameters. The object returned is that new Parameter, not the argument.
            string parameterName = parameter.Name;
            Parameter newParameter = new Parameter() { Name = parameterName };
            IXidMLNode parametersNode = this.GetParametersNode();
            parametersNode.AppendXMLTree(newParameter.RootXidMLNode.OuterXml);
            return newParameter;
        }

        /// <summary>
        /// Like AddParameter, but takes just a name. A null or empty name throws
        /// ArgumentNullException.
        /// </summary>
        public IParameter CreateAndAddParameter(string parameterName)
        {
            if ((String.IsNullOrEmpty(parameterName)))
            {
                throw new ArgumentNullException("parameter");
            }

            Parameter newParameter = new Parameter() { Name = parameterName };
            IXidMLNode parametersNode = this.GetParametersNode();
            parametersNode.AppendXMLTree(newParameter.RootXidMLNode.OuterXml);
            return newParameter;
        }
		#endregion Methods (IParameterHolder)

		#region Methods (IParameterReferenceHolder)

        /// <summary>
        /// Checks are the same as in the two-argument overload, which runs them again after this
        /// method delegates to it with an empty VendorName.
        /// </summary>
        public void AddParameterReference(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException("parameter");
            }

            if (this.GetParameterReferenceNodeUsingName(parameterName) != null)
            {
                throw new ParameterReferenceAlreadyExistsException(
                    string.Format(
                        CultureInfo.InvariantCulture, "ParameterReference '{0}' already exists",
                        parameterName));
            }
            // A reference cannot share a name with any Parameters child that carries a Name
            // attribute of that value, so a name can never be both an embedded parameter and a
            // reference.
            if (this.ParameterExists(parameterName))
            {
                throw new DuplicateComponentNameException(
                    string.Format(
                        CultureInfo.InvariantCulture, "A parameter with the name '{0}' already exists",
                        parameterName));
            }

            AddParameterReference(parameterName, "");
        }

        /// <summary>
        /// Appends a ParameterReference element whose text is the parameter name and whose
        /// VendorName attribute is vendorName, and then notifies the parent through Update.
        /// </summary>
        public void AddParameterReference(string parameterName, string vendorName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException("parameter");
            }

            if (GetParameterReferenceNodeUsingName(parameterName) != null)
            {
                throw new ParameterReferenceAlreadyExistsException(
                    string.Format(
                        CultureInfo.InvariantCulture, "ParameterReference '{0}' already exists",
                        parameterName));
            }
            if (this.ParameterExists(parameterName))
            {
                throw new DuplicateComponentNameException(
                    string.Format(
                        CultureInfo.InvariantCulture, "A parameter with the name '{0}' already exists",
                        parameterName));
            }

            // For example, ("P1", "V1") appends <ParameterReference
            // VendorName="V1">P1</ParameterReference> under Parameters, and creates Parameters
            // first if it is absent.
            IXidMLNode parametersNode = GetParametersNode();
            string parRefString = string.Format("<ParameterReference VendorName=\"{0}\">{1}</ParameterReference>", vendorName, parameterName);
            parametersNode.AppendXMLTree(parRefString);
            // Of the add methods in this class, only this one calls Update. Settings,
            // specifications, parameters, channels and groups are added without notifying the
            // parent.
            this.Update();
        }

        /// <summary>
        /// Finds the element by the parameter's Name among all children of Parameters that have a
        /// Name attribute, and deletes it. No element found throws NonExistentParameterException.
        /// </summary>
        public void RemoveParameter(IParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            IXidMLNode parameterNode = this.GetParameterNodeUsingName(parameter.Name);
            if (parameterNode != null)
            {
                parameterNode.DeleteSelf();
            }
            else
            {
                throw new NonExistentParameterException(
                    string.Format(
                        CultureInfo.InvariantCulture, "Nonexistent parameter '{0}'",
                        parameter.Name));
            }
        }

        /// <summary>
        /// Renaming rewrites the text of the reference element, because that text is what
        /// identifies a reference.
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

            // The old name has to exist as a reference, or NonExistentParameterReferenceException
            // is thrown.
            IXidMLNode parameterReferenceNode = this.GetParameterReferenceNodeUsingName(oldName);
            if (parameterReferenceNode == null)
            {
                throw new NonExistentParameterReferenceException(
                    string.Format(
                        CultureInfo.InvariantCulture, "Paramater reference'{0}' does not exist",
                        oldName));
            }

            // The new name must not already belong to another reference.
            IXidMLNode existingNewParameterReferenceNode = this.GetParameterReferenceNodeUsingName(newName);
            if (existingNewParameterReferenceNode != null)
            {
                throw new ParameterReferenceAlreadyExistsException(
                    string.Format(
                        CultureInfo.InvariantCulture, "Paramater reference'{0}' already exists",
                        newName));
            }

            // The new name must not belong to a Parameters child carrying a Name attribute either.
            // This keeps the same rule AddParameterReference enforces.
            IXidMLNode existingNewParameterNode = this.GetParameterNodeUsingName(newName);
            if (existingNewParameterNode != null)
            {
                throw new ParameterAlreadyExistsException(
                    string.Format(
                        CultureInfo.InvariantCulture, "Paramater reference'{0}' already exists",
                        newName));
            }

            parameterReferenceNode.Value = newName;
            // Tells the parent after the node's value has been replaced.
            this.Update();
        }

        /// <summary>
        /// Deletes by name among the Parameters children that have a Name attribute. A null or
        /// empty name throws ArgumentNullException, and a missing one throws
        /// NonExistentParameterException.
        /// </summary>
        public void RemoveParameter(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException("parameterName");
            }

            IXidMLNode parameterNode = this.GetParameterNodeUsingName(parameterName);
            if (parameterNode != null)
            {
                parameterNode.DeleteSelf();
            }
            else
            {
                throw new NonExistentParameterException(
                    string.Format(
                        CultureInfo.InvariantCulture, "Nonexistent parameter '{0}'",
                        parameterName));
            }
        }

        /// <summary>
        /// True when any Parameters child carries a Name attribute with this value. A null or empty
        /// name throws.
        /// </summary>
        public bool ParameterExists(string parameterName)
        {
            if ((String.IsNullOrEmpty(parameterName)))
            {
                throw new ArgumentNullException("parameterName");
            }

            return this.GetParameterNodeUsingName(parameterName) != null;
        }

        /// <summary>
        /// Only embedded parameters are held as instances, so this is the same test as
        /// ParameterExists.
        /// </summary>
        public bool ParameterInstanceExists(string parameterName)
        {
            return this.ParameterExists(parameterName);
        }

        /// <summary>
        /// Compares against the text content of ParameterReference elements, not an attribute. A
        /// null or empty name throws.
        /// </summary>
        public bool ParameterReferenceExists(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException("parameterName");
            }

            return this.GetParameterReferenceNodeUsingName(parameterName) != null;
        }

        /// <summary>
        /// The parameter forms of AddParameterReference(string) and
        /// AddParameterReference(string, string).
        /// </summary>
        public void AddParameterReference(IParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            // Only the parameter's Name is used.
            this.AddParameterReference(parameter.Name);
        }

        public void AddParameterReference(IParameter parameter, string vendorName)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            this.AddParameterReference(parameter.Name, vendorName);
        }

        /// <summary>
        /// Deletes the first reference whose text equals parameterName. A missing name throws
        /// NonExistentParameterReferenceException.
        /// </summary>
        public void RemoveParameterReference(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException("parameterName");
            }

            IXidMLNode parameterReferenceNode = this.GetParameterReferenceNodeUsingName(parameterName);
            if (parameterReferenceNode == null)
            {
                throw new NonExistentParameterReferenceException(
                    string.Format(
                        CultureInfo.InvariantCulture, "Paramater reference'{0}' does not exist",
                        parameterName));
            }

            parameterReferenceNode.DeleteSelf();
            // Notifies the parent only after the element has been deleted.
            this.Update();
        }

        public string GetParameterReferenceUsingVendorName(string vendorName)
        {
            // The VendorName lookup is handed to ParameterReferencesHelper, which works on this
            // group's root node.
            return ParameterReferencesHelper.GetParameterReferenceUsingVendorName(GetRootXidMLNode(), vendorName);
        }

        public bool ParameterReferenceWithVendorNameExists(string vendorName)
        {
            // Also delegated to ParameterReferencesHelper, using this group's root node.
            return ParameterReferencesHelper.ParameterReferenceWithVendorNameExists(GetRootXidMLNode(), vendorName);
        }
		#endregion Methods (IParameterHolder)

		#region Methods (IChannelHolder)

        /// <summary>
        /// Builds a Channel with this group's XidML version, the given VendorName and direction,
        /// and appends its XML under Channels. The object returned is the one that was serialised,
        /// and no update delegate is set on it.
        /// </summary>
        public IChannel AddChannel(string channelName, ChannelDirection direction)
        {
            if (string.IsNullOrEmpty(channelName))
            {
                throw new ArgumentNullException("channelName");
            }

            // A null or empty name is rejected before the duplicate check. ChannelExists looks the
            // name up through the Name attribute of Channel elements.
            if (this.ChannelExists(channelName))
            {
                throw new DuplicateChannelNameException(
                    string.Format(
                        CultureInfo.InvariantCulture, "A channel with the name '{0}' already exists",
                        channelName));
            }

            Channel channel = new Channel(mXidMLVersion) { VendorName = channelName, Direction = direction };
            // GetChannelsNode creates the Channels element on first use.
            IXidMLNode channelsNode = this.GetChannelsNode();
            channelsNode.AppendXMLTree(channel.RootXidMLNode.OuterXml);
            return channel;
        }

        /// <summary>
        /// Deletes the first Channels/Channel element whose Name attribute equals channelName. No
        /// match throws NonExistentChannelException.
        /// </summary>
        public void RemoveChannel(string channelName)
        {
            if (string.IsNullOrEmpty(channelName))
            {
                throw new ArgumentNullException("channelName");
            }

            IXidMLNode channelNode = this.GetChannelNodeUsingName(channelName);
            if (channelNode != null)
            {
                channelNode.DeleteSelf();
            }
            else
            {
                throw new NonExistentChannelException(
                    string.Format(
                        CultureInfo.InvariantCulture, "Nonexistent channel '{0}'",
                        channelName));
            }
        }

        /// <summary>
        /// Matches on the Name attribute of Channel elements. A null or empty name throws.
        /// </summary>
        public bool ChannelExists(string channelName)
        {
            if (string.IsNullOrEmpty(channelName))
            {
                throw new ArgumentNullException("channelName");
            }

            return this.GetChannelNodeUsingName(channelName) != null;
        }

        /// <summary>
        /// Each read builds new Channel objects from the current Channel elements, keyed by
        /// VendorName.
        /// </summary>
        public IChannelCollection Channels
        {
            get
            {
                return GetChannels();
            }
        }

        /// <summary>
        /// Built from a copy of the channel's XML, as each channel in Channels is.
        /// </summary>
        public IChannel GetChannel(string channelName)
        {
            if (string.IsNullOrEmpty(channelName))
            {
                throw new ArgumentNullException("channelName");
            }

            IXidMLNode channelNode = this.GetChannelNodeUsingName(channelName);
            if (channelNode == null)
            {
                throw new NonExistentChannelException(
                    string.Format(
                        CultureInfo.InvariantCulture, "Nonexistent channel '{0}'",
                        channelName));
            }

            // The channel receives this group's parent component, not the group itself.
            Channel channel = new Channel(channelNode.OuterXml, mXidMLVersion);
            channel.StoreParentComponent(this.GetParentComponent());
            return channel;
        }
		#endregion Methods (IChannelHolder)

		#region Methods (IChannelGroupHolder)

        /// <summary>
        /// Creates a nested group with this group's XidML version and appends its XML under
        /// ChannelGroups. The returned group is not given an update delegate.
        /// </summary>
        public IChannelGroup AddChannelGroup(string groupName)
        {
            if (string.IsNullOrEmpty(groupName))
            {
                throw new ArgumentNullException("groupName");
            }

            // Nested group names must be unique within this group only, since the lookup runs
            // under this element's ChannelGroups child.
            if (this.ChannelGroupExists(groupName))
            {
                throw new DuplicateChannelGroupNameException(
                    string.Format(
                        CultureInfo.InvariantCulture, "A channel group with the name '{0}' already exists",
                        groupName));
            }

            ChannelGroup channelGroup = new ChannelGroup(mXidMLVersion) { Name = groupName };
            IXidMLNode channelGroupsNode = this.GetChannelGroupsNode();
            channelGroupsNode.AppendXMLTree(channelGroup.RootXidMLNode.OuterXml);
            return channelGroup;
        }

        /// <summary>
        /// Only the Name of the given group is carried into the new nested group. It takes this
        /// group's XidML version, not the argument's.
        /// </summary>
        public IChannelGroup AddChannelGroup(IChannelGroup channelGroup)
        {
            if (channelGroup == null)
            {
                throw new ArgumentNullException("channelGroup");
            }

            if (ChannelGroupExists(channelGroup.Name))
            {
                throw new DuplicateChannelGroupNameException(
                    string.Format(
                        CultureInfo.InvariantCulture, "A channel group with the name '{0}' already exists",
                        channelGroup.Name));
            }

            ChannelGroup newChannelGroup = new ChannelGroup(mXidMLVersion) { Name = channelGroup.Name };
            IXidMLNode channelGroupsNode = this.GetChannelGroupsNode();
            channelGroupsNode.AppendXMLTree(newChannelGroup.RootXidMLNode.OuterXml);
            return newChannelGroup;
        }

        /// <summary>
        /// Delegates by name, so any group with the same Name is removed, not necessarily the
        /// object that was passed.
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
        /// Deletes the first ChannelGroups/ChannelGroup element whose Name attribute equals
        /// groupName. No match throws NonExistentChannelGroupException.
        /// </summary>
        public void RemoveChannelGroup(string groupName)
        {
            if (string.IsNullOrEmpty(groupName))
            {
                throw new ArgumentNullException("groupName");
            }

            IXidMLNode channelGroupNode = this.GetChannelGroupNodeUsingName(groupName);
            if (channelGroupNode != null)
            {
                channelGroupNode.DeleteSelf();
            }
            else
            {
                throw new NonExistentChannelGroupException(
                    string.Format(
                        CultureInfo.InvariantCulture, "Nonexistent channel '{0}'",
                        groupName));
            }
        }

        /// <summary>
        /// Matches on the Name attribute of nested ChannelGroup elements. A null or empty name
        /// throws.
        /// </summary>
        public bool ChannelGroupExists(string groupName)
        {
            if (string.IsNullOrEmpty(groupName))
            {
                throw new ArgumentNullException("groupName");
            }

            return this.GetChannelGroupNodeUsingName(groupName) != null;
        }

        /// <summary>
        /// Each read builds new ChannelGroup objects for the direct child groups only, not for
        /// groups nested further down.
        /// </summary>
        public IChannelGroupCollection ChannelGroups
        {
            get
            {
                return GetChannelGroups();
            }
        }
		#endregion Methods (IChannelGroupHolder)

		#region Properties (internal Instrument.ChannelUpdateDelegate)

        /// <summary>
        /// A delegate to notify the parent Instrument that its contents have been updated.
        /// </summary>
        internal Instrument.ChannelGroupUpdateDelegate UpdateDelegate
        {
            get
            {
                // Returns the same delegate that Update invokes.
                return mChannelGroupUpdateDelegate;
            }
            set
            {
                mChannelGroupUpdateDelegate = value;
            }
        }
		#endregion Properties (internal Instrument.ChannelUpdateDelegate)

		#region Methods (internal Instrument.ChannelUpdateDelegate)

        /// <summary>
        /// Set as the delegate of parameter instances by DoParameterHousekeeping. It ignores its
        /// argument and only passes the notification up.
        /// </summary>
        internal void UpdateParameter(IParameter parameter)
        {
            this.Update();
        }

        /// <summary>
        /// Set as the delegate of parameter references. name is the text the reference had when it
        /// was read, and parameterReference holds its edited state.
        /// </summary>
        internal void UpdateParameterReference(string name, IParameterReference parameterReference)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            if (parameterReference == null)
            {
                throw new ArgumentNullException("parameterReferecne");
            }

            // The reference being replaced has to exist under its old name.
            if(GetParameterReferenceNodeUsingName(name) == null)
            {
                throw new NonExistentParameterReferenceException(
                    string.Format(
                        CultureInfo.InvariantCulture, "Parameter '{0}' does not appear to exist",
                        name));
            }

            // The duplicate check runs only when the name changes. For example, editing reference
            // "P1" to "P2" fails if "P2" exists, while an edit that keeps "P1" skips the check,
            // because it would otherwise find the element it is replacing.
            if ((name != parameterReference.Name) && (this.GetParameterReferenceNodeUsingName(parameterReference.Name) != null))
            {
                throw new ParameterReferenceAlreadyExistsException(
                    string.Format(
                        CultureInfo.InvariantCulture, "Parameter '{0}' already exists",
                        parameterReference.Name));
            }

            // The argument has to be a ParameterReference, because its root node is what gets put
            // into the tree.
            IXidMLNode updatedParameterReferenceNode = (parameterReference as ParameterReference).GetRootXidMLNode();
            // Uses the same match on text content as GetParameterReferenceNodeUsingName, so it
            // finds the node already checked above.
            string xpathParameterReference = string.Format("./Parameters/ParameterReference[.=\"{0}\"]", name);
            IXidMLNode parameterReferenceNode = this.GetRootXidMLNode().SelectSingleNode(xpathParameterReference);
            if (parameterReferenceNode != null)
            {
                // The whole element is swapped for the edited one, so the new text and attributes
                // are written in a single step.
                parameterReferenceNode.ReplaceSelf(updatedParameterReferenceNode);
            }
            else
            {
                throw new XidMLProcessingException(
                    string.Format(
                        CultureInfo.InvariantCulture, xpathParameterReference));
            }
            // The parent is notified only after the replacement succeeds.
            this.Update();
        }
		#endregion Methods (internal Instrument.ChannelUpdateDelegate)

		#region Methods (helpers)

        protected string GetName()
        {
            // Reads the Name attribute of the root element.
            return this.GetRootXidMLNode().SelectNodeValue("./@Name");
        }

        protected void SetName(string value)
        {
            // GetNameNode always returns an attribute node, adding one when it is absent, so
            // writing to the value here does not fail on a nameless element.
            IXidMLNode nameNode = this.GetNameNode();
            nameNode.Value = value;
        }

        /// <summary>
        /// Walks the Settings/Setting children and wraps each one in a new Setting built from that
        /// element's XML text, keyed by its Name.
        /// </summary>
        protected ISettingCollection GetSettings()
        {
            SettingCollection settings = new SettingCollection();
            // retrieve each setting element within the settings collection
            XPathNavigator root = this.GetXPathNavigator();
            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            // The navigator's state is saved before Select and restored after the loop, so the
            // shared navigator is left where it was.
            helper.SaveState(root);
            string xpath = "./Settings/Setting";
            XPathNodeIterator iterator = root.Select(xpath);
            while (iterator.MoveNext())
            {
                // Each Setting is built from the element's outer XML, and it receives this group's
                // parent component.
                Setting setting = new Setting(iterator.Current.OuterXml);
                setting.StoreParentComponent(this.GetParentComponent());
                settings.Add(setting.Name, setting);
            }
            helper.ResetState(root);
            return settings;
        }

        /// <summary>
        /// Works like GetSettings, over Specifications/Specification elements keyed by Name.
        /// </summary>
        protected ISpecificationCollection GetSpecifications()
        {
            SpecificationCollection Specifications = new SpecificationCollection();
            // retrieve each Specification element within the specifications collection
            XPathNavigator root = this.GetXPathNavigator();
            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(root);
            string xpath = "./Specifications/Specification";
            XPathNodeIterator iterator = root.Select(xpath);
            while (iterator.MoveNext())
            {
                Specification Specification = new Specification(iterator.Current.OuterXml);
                Specification.StoreParentComponent(this.GetParentComponent());
                Specifications.Add(Specification.Name, Specification);
            }
            helper.ResetState(root);
            return Specifications;
        }

        /// <summary>
        /// Builds one Parameter per Parameters/Parameter element, always as V3_0_0.
        /// ParameterReference elements are skipped by this path.
        /// </summary>
        protected IParameterCollection GetParameters()
        {
            IXVIVEL.XidML.Parameters.ParameterCollection parameters = new IXVIVEL.XidML.Parameters.ParameterCollection();
            // retrieve each Parameter element within the parameters collection
            XPathNavigator root = this.GetXPathNavigator();
            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(root);
            string xpath = "./Parameters/Parameter";
            XPathNodeIterator iterator = root.Select(xpath);
            while (iterator.MoveNext())
            {
                // Only the parent component is stored, and no update delegate is set.
                // GetInstanceParameters is the path that wires one.
                Parameter parameter = new Parameter(iterator.Current.OuterXml, SupportedXidMLVersions.V3_0_0);
                parameter.StoreParentComponent(this.GetParentComponent());
                parameters.Add(parameter.Name, parameter);
            }
            helper.ResetState(root);
            return parameters;
        }

        /// <summary>
        /// Reads the same elements as GetParameters, but each parameter goes through
        /// DoParameterHousekeeping so its edits call UpdateParameter.
        /// </summary>
        protected IParameterCollection GetInstanceParameters()
        {
            IXVIVEL.XidML.Parameters.ParameterCollection parameters = new IXVIVEL.XidML.Parameters.ParameterCollection();
            XPathNavigator root = this.GetXPathNavigator();
            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(root);
            string xpath = "./Parameters/Parameter";
            XPathNodeIterator iterator = root.Select(xpath);
            while (iterator.MoveNext())
            {
                Parameter parameter = new Parameter(iterator.Current.OuterXml, SupportedXidMLVersions.V3_0_0);
                // The parent component is attached only when it is not null, and the delegate is
                // always set.
                DoParameterHousekeeping(parameter);
                parameters.Add(parameter.Name, parameter);
            }
            helper.ResetState(root);
            return parameters;
        }

        /// <summary>
        /// Builds one ParameterReference per Parameters/ParameterReference element, keyed by its
        /// Name.
        /// </summary>
        private IParameterReferenceCollection GetParameterReferences()
        {
            ParameterReferenceCollection temp = new ParameterReferenceCollection();

            // find the descriptor's parameters
            XPathNavigator root = this.GetXPathNavigator();
            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(root);
            string xpath = "./Parameters/ParameterReference";
            XPathNodeIterator iterator = root.Select(xpath);
            while (iterator.MoveNext())
            {
                // Built from the element's outer XML text.
                ParameterReference temp2 = new ParameterReference(iterator.Current.OuterXml);

                // Wires the reference to UpdateParameterReference, so a later edit replaces the
                // matching element and notifies the parent.
                DoParameterReferenceHousekeeping(temp2);
                temp.Add(temp2.Name, temp2);

            }
            helper.ResetState(root);
            return temp;
        }

        /// <summary>
        /// Walks Channels/Channel and builds each channel with this group's XidML version.
        /// </summary>
        protected IChannelCollection GetChannels()
        {
            ChannelCollection channels = new ChannelCollection();
            // retrieve each Channel element within the channels collection
            XPathNavigator root = this.GetXPathNavigator();
            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(root);
            string xpath = "./Channels/Channel";
            XPathNodeIterator iterator = root.Select(xpath);
            while (iterator.MoveNext())
            {
                Channel channel = new Channel(iterator.Current.OuterXml, mXidMLVersion);
                channel.StoreParentComponent(this.GetParentComponent());
                // Channels are keyed by VendorName, while groups, settings and parameters are
                // keyed by Name.
                channels.Add(channel.VendorName, channel);
            }
            helper.ResetState(root);
            return channels;
        }

        /// <summary>
        /// Reads only the direct ChannelGroups/ChannelGroup children. Each one is built with this
        /// group's XidML version and given the parent component.
        /// </summary>
        protected IChannelGroupCollection GetChannelGroups()
        {
            ChannelGroupCollection channelGroups = new ChannelGroupCollection();
            // retrieve each ChannelGroup element within the channel groups collection
            XPathNavigator root = this.GetXPathNavigator();
            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(root);
            string xpath = "./ChannelGroups/ChannelGroup";
            XPathNodeIterator iterator = root.Select(xpath);
            while (iterator.MoveNext())
            {
                // Wrapping each nested group means building a ChannelGroup from the element's XML
                // text, through the string constructor.
                ChannelGroup channelGroup = new ChannelGroup(iterator.Current.OuterXml, mXidMLVersion);
                channelGroup.StoreParentComponent(GetParentComponent());
                channelGroups.Add(channelGroup.Name, channelGroup);
            }
            helper.ResetState(root);
            return channelGroups;
        }

        #region Parameters

        /// <summary>
        /// private method for housekeeping of new parameters
        /// </summary>
        /// <param name="parameter"></param>
        private void DoParameterHousekeeping(IParameter parameter)
        {
            // A null parent component is never stored.
            if (this.GetParentComponent() != null)
            {
                (parameter as Parameter).StoreParentComponent(this.GetParentComponent());
            }
            (parameter as Parameter).UpdateDelegate
                = new Instrument.ParameterUpdateDelegate(this.UpdateParameter);
        }

        /// <summary>
        /// Does for a parameter reference what DoParameterHousekeeping does for a parameter, except
        /// that the delegate points at UpdateParameterReference.
        /// </summary>
        private void DoParameterReferenceHousekeeping(IParameterReference parameterReference)
        {
            if (this.GetParentComponent() != null)
            {
                (parameterReference as ParameterReference).StoreParentComponent(this.GetParentComponent());
            }
            (parameterReference as ParameterReference).UpdateDelegate = new Instrument.ParameterReferenceUpdateDelegate(this.UpdateParameterReference);
        }

        #endregion Parameters

        /// <summary>
        /// Returns the Name attribute node of the root element, adding it with an empty value when
        /// it is missing.
        /// </summary>
        private IXidMLNode GetNameNode()
        {
            IXidMLNode node = this.GetRootXidMLNode().SelectSingleNode("./@Name");
            if (node == null)
            {
                node = this.GetRootXidMLNode().AddAttribute("Name", "");
            }

            return node;
        }

        /// <summary>
        /// Returns the Parameters element, creating it on first use. Both parameters and parameter
        /// references live under it.
        /// </summary>
        private IXidMLNode GetParametersNode()
        {
            return this.GetOrCreateNode("Parameters");
        }

        /// <summary>
        /// The wildcard matches any Parameters child whose Name attribute has this value, so
        /// embedded parameters and any other element carrying such an attribute are found.
        /// </summary>
        private IXidMLNode GetParameterNodeUsingName(string parameterName)
        {
            return this.GetRootXidMLNode().SelectSingleNode(
                string.Format(
                    "./Parameters/*[@Name=\"{0}\"]", parameterName));
        }

        /// <summary>
        /// References are matched by the element's text content, not by an attribute.
        /// </summary>
        private IXidMLNode GetParameterReferenceNodeUsingName(string parameterName)
        {
            return this.GetRootXidMLNode().SelectSingleNode(
                string.Format(
                    "./Parameters/ParameterReference[.=\"{0}\"]", parameterName));
        }

        /// <summary>
        /// Specifications are matched by a Name child element, not by an attribute.
        /// </summary>
        private IXidMLNode GetSpecificationNodeUsingName(string specificationName)
        {
            return this.GetRootXidMLNode().SelectSingleNode(
                string.Format(
                    "./Specifications/Specification[Name=\"{0}\"]", specificationName));
        }

        private IXidMLNode GetSpecificationsNode()
        {
            return this.GetOrCreateNode("Specifications");
        }

        /// <summary>
        /// Settings are matched by a Name child element, as specifications are.
        /// </summary>
        private IXidMLNode GetSettingNodeUsingName(string settingName)
        {
            return this.GetRootXidMLNode().SelectSingleNode(
                string.Format(
                    "./Settings/Setting[Name=\"{0}\"]", settingName));
        }

        private IXidMLNode GetSettingsNode()
        {
            return this.GetOrCreateNode("Settings");
        }

        /// <summary>
        /// Channels are matched by their Name attribute.
        /// </summary>
        private IXidMLNode GetChannelNodeUsingName(string channelName)
        {
            return this.GetRootXidMLNode().SelectSingleNode(
                string.Format(
                    "./Channels/Channel[@Name=\"{0}\"]", channelName));
        }

        private IXidMLNode GetChannelsNode()
        {
            return this.GetOrCreateNode("Channels");
        }

        /// <summary>
        /// Nested groups are matched by their Name attribute, and only under this element's
        /// ChannelGroups child.
        /// </summary>
        private IXidMLNode GetChannelGroupNodeUsingName(string channelGroupName)
        {
            return this.GetRootXidMLNode().SelectSingleNode(
                string.Format(
                    "./ChannelGroups/ChannelGroup[@Name=\"{0}\"]", channelGroupName));
        }

        private IXidMLNode GetChannelGroupsNode()
        {
            return this.GetOrCreateNode("ChannelGroups");
        }

        /// <summary>
        /// Returns the direct child with the given name, appending an empty one when none exists.
        /// Repeated calls therefore return the same element instead of adding a second one.
        /// </summary>
        private IXidMLNode GetOrCreateNode(string nodeName)
        {
            IXidMLNode rootNode = this.GetRootXidMLNode();
            IXidMLNode node = rootNode.SelectSingleNode(string.Format("./{0}", nodeName));

            if (node == null)
            {
                node = rootNode.AppendChild(nodeName);

                // A null result from AppendChild is turned into XidMLProcessingException, so
                // callers never receive a null container.
                if (node == null)
                {
                    throw new XidMLProcessingException(
                        string.Format(
                            CultureInfo.InvariantCulture, "Error processing XidML"));
                }
            }

            return node;
        }

        /// <summary>
        /// Called after reference changes and after delegate-driven edits. It passes this group to
        /// the parent's delegate, or does nothing when no delegate is set.
        /// </summary>
        private void Update()
        {
            if (this.UpdateDelegate != null)
            {
                this.UpdateDelegate(this);
            }
        }
		#endregion Methods (helpers)
	}
}
