/*
 * Represents one Channel element of an instrument's XidML and edits that element in place through
 * its root IXidMLNode. Reads build fresh Setting, Specification, Parameter, Link and Process
 * objects from the child XML. A housekeeping method wires each of these objects so that its later
 * edits call back into this channel, which swaps the matching XML node and then raises its own
 * update delegate. Mutating methods call Update after changing the XML, and Update hands the
 * channel to the owner's ChannelUpdateDelegate when one is set. Links and parameters named only by
 * reference are resolved through the parent XidML file, and the stored XidML version decides mode
 * support and is passed on whenever processes are built.
 */
using IXVIVEL.XidML.Parameters;
using System;
using System.Collections.Generic;
using System.Linq;
using IXVIVEL.XML;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.Localization;
using System.Xml.XPath;
using System.Globalization;
using IXVIVEL.XidML.Common;
using IXVIVEL.XidML;

namespace IXVIVEL.XidML.Instrumentation {
    internal partial class Channel : IXVIVEL.XidML.XidMLObject, IXVIVEL.XidML.Instrumentation.IChannel {

        #region Prototypes

        /// <summary>
        /// A delegate to handle changes to settings
        /// </summary>
        internal delegate void ChannelSettingUpdateDelegate(ISetting setting);
        #endregion

        /// <summary>
        /// The XidML version given at construction. It decides SupportsModes and is passed to each
        /// ProcessesHelper call that builds process objects. The parameters and links this class
        /// constructs itself use V3_0_0 whatever this field holds.
        /// </summary>
        protected SupportedXidMLVersions mXidMLVersion;

        #region Public methods

        public bool SupportsModes
        {
            get
            {
                // Relies on the enum's ordering: V3_1_0 and any member that compares greater
                // report true, so a channel created for V3_0_0 reports false.
                return mXidMLVersion >= SupportedXidMLVersions.V3_1_0 ? true : false;
            }
        }
        #endregion

        /// <summary>
        /// The update delegate for the channel instance. 
        /// </summary>
        internal Instrument.ChannelUpdateDelegate mChannelUpdateDelegate = null;

        #region constructors

        /// <summary>
        /// Builds a minimal channel from a literal element that carries only an empty VendorName
        /// attribute. The Settings, Specifications and Parameters containers are created on demand
        /// by the add methods.
        /// </summary>
        internal Channel(SupportedXidMLVersions version)
        {
            this.mXidMLVersion = version;
            string xml = "<Channel VendorName=\"\"/>";
            this.InitialiseWithXML(xml);
        }

        /// <summary>
        /// The version is recorded before the inherited InitialiseWithXML parses the caller's text.
        /// </summary>
        public Channel(string xml, SupportedXidMLVersions version)
        {
            this.mXidMLVersion = version;
            this.InitialiseWithXML(xml);
        }

        /// <summary>
        /// Initialises from the Channel element reached through the navigator behind an existing
        /// node. SaveState and ResetState bracket the call, so the caller's navigator is put back
        /// to its saved state afterward.
        /// </summary>
        internal Channel(IXidMLNode rootXidMLNode, SupportedXidMLVersions version)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            this.mXidMLVersion = version;

            XPathNavigator nav = (rootXidMLNode as XidMLNode).RootNavigator;
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(nav);
            this.InitialiseWithNavigator(nav, "Channel");
            navigatorHelper.ResetState(nav);
        }

        /// <summary>
        /// Same steps as the node overload, working directly on the caller's navigator. The
        /// navigator's state is saved before initialisation and restored after it.
        /// </summary>
        internal Channel(XPathNavigator rootNavigator, SupportedXidMLVersions version)
        {
            if (rootNavigator == null)
            {
                throw new ArgumentNullException("rootNavigator");
            }

            this.mXidMLVersion = version;

            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(rootNavigator);
            this.InitialiseWithNavigator(rootNavigator, "Channel");
            navigatorHelper.ResetState(rootNavigator);
        }
        #endregion

        #region public properties

        /// <summary>
        /// Reads and writes the VendorName attribute. The setter creates the attribute when it is
        /// missing and then notifies the owner.
        /// </summary>
        public string VendorName
        {

            get
            {
                return this.GetVendorName();
            }
            set
            {
                this.SetVendorName(value);
            }
        }

        /// <summary>
        /// Each get builds a new collection from the current XML. Changes made to an item are
        /// written back by UpdateSetting, which the housekeeping wires to every item.
        /// </summary>
        public ISettingCollection Settings
        {
            get
            {
                return this.GetSettings();
            }
        }

        /// <summary>
        /// Built anew on each get; edits to an item return through UpdateSpecification.
        /// </summary>
        public ISpecificationCollection Specifications
        {
            get
            {
                return this.GetSpecifications();
            }
        }

        /// <summary>
        /// ParametersHelper.GetParameters receives the parent file as well as this channel's XML.
        /// Use ParameterInstances to get only the Parameter elements declared inside the channel.
        /// </summary>
        public IParameterCollection Parameters
        {
            get
            {
                return this.GetParameters();
            }
        }

        public IParameterReferenceCollection ParameterReferences
        {
            get
            {
                return this.GetParameterReferences();
            }
        }

        /// <summary>
        /// Only the Parameter elements written inside this channel; the parent file is not
        /// consulted.
        /// </summary>
        public IParameterCollection ParameterInstances
        {
            get
            {
                return this.GetInstanceParameters();
            }
        }

        /// <summary>
        /// Maps the Direction attribute to ChannelDirection and back; the rules are in GetDirection
        /// and SetDirection.
        /// </summary>
        public ChannelDirection Direction
        {
            get
            {
                return this.GetDirection();
            }
            set
            {
                this.SetDirection(value);
            }
        }

        /// <summary>
        /// The getter yields the inline Link, or else the file's link named by the LinkReference.
        /// The setter replaces whichever of the two the channel holds.
        /// </summary>
        public ILink Link
        {
            get
            {
                return this.GetLink();
            }
            set
            {
                this.SetLink(value);
            }
        }

        public string LinkName
        {
            get
            {
                return this.GetLinkName();
            }
        }

        /// <summary>
        /// A LinkReference takes precedence and its text is returned as is; otherwise the inline
        /// Link's Name attribute is returned, and with neither the result is "". For example,
        /// &lt;LinkReference&gt;L1&lt;/LinkReference&gt; yields "L1" without checking that the
        /// parent file defines L1.
        /// </summary>
        protected string GetLinkName()
        {
            string result = "";
            IXidMLNode linkReferenceNode = this.GetLinkReferenceNode();
            if (linkReferenceNode != null)
            {
                result = linkReferenceNode.Value;
            }
            else
            {
                IXidMLNode linkNode = this.GetLinkNode();
                if (linkNode != null)
                {
                    result = linkNode.GetAttribute("Name").Value;
                }
            }

            return result;
        }
        #endregion

        #region Public methods

        #region Setting AddSetting(), RemoveSetting(), SettingExists

        /// <summary>
        /// Adds a setting with string value
        /// </summary>
        /// <param name="settingName">name of the setting</param>
        /// <param name="settingValue">A string value</param>
        /// <returns>The add setting</returns>
        public ISetting AddSetting(string settingName, string settingValue)
        {

            if (string.IsNullOrEmpty(settingName))
            {
                throw new ArgumentNullException("settingName");
            }

            // Settings are matched by the text of their Name child element, so a second setting
            // with the same name is refused before any object is created.
            IXidMLNode settingNode = GetSettingNodeUsingName(settingName);

            if (settingNode != null)
            {
                throw new DuplicateSettingNameException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Setting '{0}' already exists",
                        settingName)
                    );
            }

            // This overload passes typeof(string) as the conversion type to
            // GetInvariantFromLocalString; the three-argument overload passes the caller's type.
            Setting setting = new Setting
            {
                Name = settingName,
                Value = LocalNumConverters.GetInvariantFromLocalString(settingValue, typeof(string))
            };

            // The setting is wired before it is appended, so the returned object already routes
            // its edits to UpdateSetting, which finds the XML element by the setting's name.
            this.DoSettingHousekeeping(setting);

            // The Settings container is created on first use, so a channel gains a Settings
            // element only once a setting is added.
            IXidMLNode root = this.GetSettingsNode();
            // The setting's own root node is attached with AppendChild. Specifications, by
            // contrast, are appended from serialized XML text.
            root.AppendChild(setting.RootXidMLNode);
            // The owner is told only after the node is in place, so a delegate that re-reads the
            // channel sees the new setting.
            this.Update();

            return setting;
        }


        /// <summary>
        /// Adds a setting with an explicit setting type
        /// </summary>
        /// <param name="settingName">name of the setting</param>
        /// <param name="settingValue">the string or value</param>
        /// <param name="settingType">type of the setting</param>
        public ISetting AddSetting(string settingName, string settingValue, Type settingType)
        {

            if (string.IsNullOrEmpty(settingName))
            {
                throw new ArgumentNullException("settingName");
            }

            // Same duplicate check as the string overload: a Setting whose Name child text equals
            // settingName blocks the add.
            IXidMLNode settingNode = GetSettingNodeUsingName(settingName);

            if (settingNode != null)
            {
                throw new DuplicateSettingNameException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Setting '{0}' already exists",
                        settingName)
                    );
            }

            // Identical to the string overload except that settingType is handed to
            // GetInvariantFromLocalString.
            Setting setting = new Setting
            {
                Name = settingName,
                Value = LocalNumConverters.GetInvariantFromLocalString(settingValue, settingType)
            };

            this.DoSettingHousekeeping(setting);

            IXidMLNode root = this.GetSettingsNode();
            root.AppendChild(setting.RootXidMLNode);
            this.Update();

            return setting;
        }


        /// <summary>
        /// Removes a setting
        /// </summary>
        /// <param name="settingName">name of setting to remove</param>
        public void RemoveSetting(string settingName)
        {
            if (string.IsNullOrEmpty(settingName))
            {
                throw new ArgumentNullException("settingName");
            }

            IXidMLNode settingNode = GetSettingNodeUsingName(settingName);

            // A missing name is an error rather than a no-op. Callers that may remove absent
            // settings should test SettingExists first.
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
                        settingName)
                    );
            }
            // Reached only after a deletion, since the missing case has already thrown.
            this.Update();
        }


        /// <summary>
        /// Checks for the existence of a setting
        /// </summary>
        /// <param name="settingName">name of the setting</param>
        /// <returns>true if the setting exists, false otherwise</returns>
        public bool SettingExists(string settingName)
        {
            // A null or empty name throws instead of returning false.
            if (string.IsNullOrEmpty(settingName))
            {
                throw new ArgumentNullException("settingName");
            }
            return (this.GetSettingNodeUsingName(settingName)) != null ? true : false;

        }
        #endregion  // Settings

        #region Specification AddSpecification(), RemoveSpecification(), SpecificationExists

        /// <summary>
        /// Adds a specification with string value
        /// </summary>
        /// <param name="specificationName">name of the specification</param>
        /// <param name="specificationValue">A string value</param>
        /// <returns>The add specification</returns>
        public ISpecification AddSpecification(string specificationName, string specificationValue)
        {

            if (string.IsNullOrEmpty(specificationName))
            {
                throw new ArgumentNullException("specificationName");
            }

            // Unlike AddSetting, a null or empty value is rejected as well as an empty name.
            if (string.IsNullOrEmpty(specificationValue))
            {
                throw new ArgumentNullException("specificationValue");
            }

            // Specifications are matched by the text of their Name child element.
            IXidMLNode specificationNode = GetSpecificationNodeUsingName(specificationName);

            if (specificationNode != null)
            {
                throw new DuplicateSpecificationNameException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Specification '{0}' already exists",
                        specificationName)
                    );
            }

            Specification specification = new Specification
            {
                Name = specificationName,
                Value = LocalNumConverters.GetInvariantFromLocalString(specificationValue, typeof(string))
            };

            // The object is wired to UpdateSpecification before it is appended, so edits made
            // through the returned reference reach the owner.
            this.DoSpecificationHousekeeping(specification);

            IXidMLNode root = this.GetSpecificationsNode();
            // The specification is appended as a new tree parsed from its OuterXml text, not as
            // the object's own node. Later edits still reach the XML because UpdateSpecification
            // replaces the element it finds by name.
            root.AppendXMLTree(specification.RootXidMLNode.OuterXml);
            this.Update();

            return specification;
        }


        /// <summary>
        /// Adds a specification with an explicit specification type
        /// </summary>
        /// <param name="specificationName">name of the specification</param>
        /// <param name="specificationValue">the string or value</param>
        /// <param name="settingType">type of the setting</param>
        public ISpecification AddSpecification(string specificationName, string specificationValue, Type settingType)
        {

            if (string.IsNullOrEmpty(specificationName))
            {
                throw new ArgumentNullException("specificationName");
            }

            if (string.IsNullOrEmpty(specificationValue))
            {
                // Empty values are refused in this overload too, whatever settingType is.
                throw new ArgumentNullException("specificationValue");
            }

            IXidMLNode specificationNode = GetSpecificationNodeUsingName(specificationName);

            if (specificationNode != null)
            {
                throw new DuplicateSpecificationNameException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Specification '{0}' already exists",
                        specificationName)
                    );
            }

            // Same steps as the two-argument overload; the extra type only changes how the value
            // string is converted.
            Specification specification = new Specification
            {
                Name = specificationName,
                Value = LocalNumConverters.GetInvariantFromLocalString(specificationValue, settingType)
            };

            this.DoSpecificationHousekeeping(specification);

            IXidMLNode root = this.GetSpecificationsNode();
            root.AppendXMLTree(specification.RootXidMLNode.OuterXml);
            this.Update();

            return specification;
        }


        /// <summary>
        /// Removes a specification
        /// </summary>
        /// <param name="specificationName">name of specification to remove</param>
        public void RemoveSpecification(string specificationName)
        {
            if (string.IsNullOrEmpty(specificationName))
            {
                throw new ArgumentNullException("specificationName");
            }

            IXidMLNode specificationNode = GetSpecificationNodeUsingName(specificationName);

            // Only a Specification whose Name child text matches is deleted; a missing one throws
            // NonExistentSpecificationException and raises no Update.
            if (specificationNode != null)
            {
                specificationNode.DeleteSelf();
            }
            else
            {
                throw new NonExistentSpecificationException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Nonexistent specification '{0}'",
                        specificationName)
                    );
            }
            this.Update();
        }


        /// <summary>
        /// Checks for the existence of a specification
        /// </summary>
        /// <param name="specificationName">name of the specification</param>
        /// <returns>true if the specification exists, false otherwise</returns>
        public bool SpecificationExists(string specificationName)
        {
            if (string.IsNullOrEmpty(specificationName))
            {
                throw new ArgumentNullException("specificationName");
            }
            // Checks only this channel's Specifications element; a null or empty name throws.
            return (this.GetSpecificationNodeUsingName(specificationName)) != null ? true : false;

        }
        #endregion  // Specifications

        #region Parameters and parameter references
        public void AddParameterReference(IParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            // Forwards with an empty vendor name, so the written element carries VendorName="".
            AddParameterReference(parameter, "");
        }

        public void AddParameterReference(IParameter parameter, string vendorName)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }


            // A ParameterReference whose element text equals the parameter's name already blocks
            // the add.
            if (GetParameterReferenceNodeUsingName(parameter.Name) != null)
            {
                throw new ParameterReferenceAlreadyExistsException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "ParameterReference '{0}' already exists",
                        parameter.Name));
            }

            if (ParameterReferenceExists(parameter.Name))
            {
                throw new ParameterAlreadyExistsException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "A parameter reference with the name '{0}' already exists",
                        parameter.Name));
            }

            // Creates the Parameters container if absent. For parameter P1 with vendor V the
            // appended XML is <ParameterReference VendorName="V">P1</ParameterReference>.
            IXidMLNode parameters = this.GetParametersNode();
            string parameterReferenceXML = string.Format(
                @"<ParameterReference VendorName=""{0}"">{1}</ParameterReference>",
                vendorName,
                parameter.Name);

            parameters.AppendXMLTree(parameterReferenceXML);
            this.Update();
        }


        public void AddParameterReference(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException("parameterName");
            }
            // Forwards with an empty vendor name. The two-argument string overload rejects a null
            // vendor name but accepts an empty one.
            this.AddParameterReference(parameterName, "");
        }

        public void AddParameterReference(string parameterName, string vendorName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException("parameterName");
            }

            if (vendorName == null)
            {
                throw new ArgumentNullException("vendorName");
            }

            // Only this channel's references are checked; whether the parent file defines the
            // parameter is not looked at.
            if (ParameterReferenceExists(parameterName))
            {
                throw new ParameterReferenceAlreadyExistsException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "ParameterReference '{0}' already exists", parameterName));
            }

            IXidMLNode parameters = this.GetParametersNode();
            // Same element shape as the IParameter overload, with parameterName as the element
            // text.
            string parameterReferenceXML = string.Format(
                @"<ParameterReference VendorName=""{0}"">{1}</ParameterReference>",
                vendorName,
                parameterName);
            parameters.AppendXMLTree(parameterReferenceXML);
            this.Update();
        }


        public IParameter AddParameter(IParameter parameter)
        {

            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            // Duplicates are detected through ParameterExists, which also asks the parent file. A
            // name known to the file is refused even when this channel has no such Parameter
            // element.
            if (this.ParameterExists(parameter.Name))
            {
                throw new DuplicateComponentNameException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "A parameter with the name '{0}' already exists",
                        parameter.Name)
                       );
            }

            IXidMLNode parameters = this.GetParametersNode();
            // The parameter is appended from its OuterXml text and then wired, so its later
            // changes raise this channel's Update.
            parameters.AppendXMLTree((parameter as XidMLObject).RootXidMLNode.OuterXml);
            this.DoParameterHousekeeping(parameter);
            this.Update();
            return parameter;
        }


        public IParameter CreateAndAddParameter(string parameterName)
        {

            if (string.IsNullOrEmpty(parameterName))
            {
                // An empty name is reported as ArgumentNullException for the argument name
                // "parameter".
                throw new ArgumentNullException("parameter");
            }

            // Same duplicate rule as AddParameter, including names that exist only in the parent
            // file.
            if (this.ParameterExists(parameterName))
            {
                throw new DuplicateComponentNameException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "A parameter with the name '{0}' already exists",
                        parameterName)
                       );
            }

            // The new parameter is built as V3_0_0, whatever version this channel holds.
            IXVIVEL.XidML.Parameter parameter = new IXVIVEL.XidML.Parameter(SupportedXidMLVersions.V3_0_0)
            {
                Name = parameterName
            };

            IXidMLNode parameters = this.GetParametersNode();
            parameters.AppendXMLTree(parameter.RootXidMLNode.OuterXml);
            this.DoParameterHousekeeping(parameter);
            this.Update();
            // Unlike AddParameter, this method also registers the new object in the global
            // component list through the base class, after the owner has been notified.
            base.AddComponentToGlobalComponentList(parameter);
            return parameter;
        }


        public void RemoveParameter(IParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            // Only Parameter elements declared in this channel are found, by their Name attribute.
            // A name present only as a reference or in the parent file raises
            // NonExistentParameterException.
            IXidMLNode parameterNode = this.GetParameterNodeUsingName(parameter.Name);

            if (parameterNode != null)
            {
                parameterNode.DeleteSelf();
            }
            else
            {
                throw new NonExistentParameterException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Nonexistent parameter '{0}'",
                        parameter.Name)
                    );
            }
            this.Update();
        }


        public void RemoveParameter(string parameterName)
        {

            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException("parameterName");
            }

            // Same lookup as the IParameter overload, using the given name directly.
            IXidMLNode parameterNode = this.GetParameterNodeUsingName(parameterName);

            if (parameterNode != null)
            {
                parameterNode.DeleteSelf();
            }
            else
            {
                throw new NonExistentParameterException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Nonexistent parameter '{0}'",
                        parameterName)
                    );
            }
            this.Update();
        }

        public void RemoveParameterReference(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException("parameterName");
            }

            // References are matched by their element text, so the vendor name plays no part in
            // which one is removed.
            IXidMLNode parameterReferenceNode = this.GetParameterReferenceNodeUsingName(parameterName);

            if (parameterReferenceNode == null)
            {
                throw new NonExistentParameterReferenceException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "The parameter reference '{0}' doers not exist",
                        parameterName)
                        );
            }
            parameterReferenceNode.DeleteSelf();
            this.Update();
        }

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

            // Both names must be non-empty. ParametersHelper carries out the rename on this
            // channel's XML, and Update runs afterward whatever the helper changed.
            ParametersHelper.RenameParameterReference(this.GetRootXidMLNode(), oldName, newName);
            this.Update();
        }


        public bool ParameterExists(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException("parameterName");
            }

            // A local Parameter element whose Name attribute equals parameterName returns true at
            // once.
            if (GetParameterNodeUsingName(parameterName) != null)
            {
                return true;
            }

            if (GetParameterReferenceNodeUsingName(parameterName) != null)
            {
                if (this.ParentXidMLFile != null)
                {
                    return this.ParentXidMLFile.ParameterExists(parameterName);
                }
            }

            // Otherwise a channel that belongs to a file defers to the file's ParameterExists. A
            // standalone channel returns false, even if it holds a matching reference.
            if (this.ParentXidMLFile != null)
            {
                return this.ParentXidMLFile.ParameterExists(parameterName);
            }

            return false;
        }


        public bool ParameterReferenceExists(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException("parameterName");
            }


            // Looks only at this channel's ParameterReference elements and does not check that the
            // referenced parameter exists anywhere.
            return (this.GetParameterReferenceNodeUsingName(parameterName) != null) ? true : false;
        }

        public string GetParameterReferenceUsingVendorName(string vendorName)
        {
            // The search over this channel's references by vendor name is done by
            // ParameterReferencesHelper.
            return ParameterReferencesHelper.GetParameterReferenceUsingVendorName(GetRootXidMLNode(), vendorName);
        }

        public bool ParameterReferenceWithVendorNameExists(string vendorName)
        {
            // Delegates to ParameterReferencesHelper with this channel's root node.
            return ParameterReferencesHelper.ParameterReferenceWithVendorNameExists(GetRootXidMLNode(), vendorName);
        }


        public bool ParameterInstanceExists(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException("parameterName");
            }

            // Local Parameter elements only; unlike ParameterExists, the parent file is not
            // consulted.
            return (this.GetParameterNodeUsingName(parameterName) != null) ? true : false;
        }
        #endregion


        #region Links and link references

        public void AddLink(ILink link)
        {
            if (link == null)
            {
                throw new ArgumentNullException("link");
            }

            // A channel holds at most one link, so an existing inline Link or LinkReference blocks
            // the add whatever the names are.
            if (this.GetLinkNode() != null || this.GetLinkReferenceNode() != null)
            {
                throw new LinkReferenceAlreadyExistsException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "A link with the name '{0}' already exists or is already referenced",
                        link.Name));
            }

            // The link's own root node is attached as a child and wired to UpdateLinkDelegate. The
            // owner is notified before the parent file is told.
            this.GetRootXidMLNode().AppendChild((link as Link).GetRootXidMLNode());
            this.DoLinkHousekeeping(link);
            this.Update();

            // When the channel belongs to a file, the link is passed to the file's
            // ProcessExistingComponent with "DataLinkSet"; a standalone channel skips this step.
            if (this.GetParentXidMLFile() != null)
            {
                (this.GetParentXidMLFile() as XidMLFile).ProcessExistingComponent("DataLinkSet", link);
            }
        }


        public ILink CreateAndAddLink(string linkName)
        {

            if (string.IsNullOrEmpty(linkName))
            {
                throw new ArgumentNullException("linkName");
            }

            // Same single-link rule as AddLink, checked before any XML is built.
            if (this.GetLinkNode() != null || this.GetLinkReferenceNode() != null)
            {
                throw new LinkReferenceAlreadyExistsException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "A link with the name '{0}' already exists or is already referenced",
                        linkName));
            }


            // The link descriptor's default XML is used as a format string whose {0} receives
            // linkName, and the result is appended as the channel's Link element.
            string linkXML = string.Format(mXidMLDescriptor.GetLinkDescriptor().GetDescriptor().GetDefaultXML(), linkName);
            this.GetRootXidMLNode().AppendXMLTree(linkXML);
            // The returned object is read back through GetLink, so it is a new Link built from the
            // appended XML.
            ILink link = this.GetLink();
            this.DoLinkHousekeeping(link);
            this.Update();

            if (this.GetParentXidMLFile() != null)
            {
                (this.GetParentXidMLFile() as XidMLFile).ProcessExistingComponent("DataLinkSet", link);
            }

            return link;
        }


        public void AddLinkReference(ILink link)
        {
            if (link == null)
            {
                throw new ArgumentNullException("link");
            }

            if (this.GetLinkNode() != null || this.GetLinkReferenceNode() != null)
            {
                throw new LinkReferenceAlreadyExistsException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "A link with the name '{0}' already exists or is already referenced",
                        link.Name));
            }

            // PrependXMLTree puts the LinkReference before the channel's existing children,
            // whereas AddLink appends the inline Link at the end. Only the name is stored and the
            // link is not registered with the file.
            this.GetRootXidMLNode().PrependXMLTree(
                string.Format(
                    @"<LinkReference>{0}</LinkReference>",
                    link.Name));
            this.Update();
        }

        public void AddLinkReference(string linkName)
        {
            if (string.IsNullOrEmpty(linkName))
            {
                throw new ArgumentNullException("linkName");
            }

            if (this.GetLinkNode() != null || this.GetLinkReferenceNode() != null)
            {
                throw new LinkReferenceAlreadyExistsException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "A link with the name '{0}' already exists or is already referenced",
                        linkName));
            }

            // Same as the ILink overload, with the given name as the reference text.
            this.GetRootXidMLNode().PrependXMLTree(
                string.Format(
                    @"<LinkReference>{0}</LinkReference>",
                    linkName));
            this.Update();
        }

        public void RemoveLink(ILink link)
        {
            if (link == null)
            {
                throw new ArgumentNullException("link");
            }

            // Since a channel holds at most one link, the node removed is whichever inline Link or
            // LinkReference is present, with the inline Link tried first.
            IXidMLNode linkNode = this.GetLinkNode();

            if (linkNode == null)
            {
                linkNode = this.GetLinkReferenceNode();
            }

            if (linkNode == null)
            {
                throw new NonExistentLinkReferenceException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "No link  or link reference with the name '{0}' was found",
                        link.Name));
            }
            linkNode.DeleteSelf();
            this.Update();
        }

        public void RemoveLink(string linkName)
        {
            if (string.IsNullOrEmpty(linkName))
            {
                throw new ArgumentNullException("linkName");
            }

            // Same search order as the ILink overload: the inline Link first, then the
            // LinkReference.
            IXidMLNode linkNode = this.GetLinkNode();

            if (linkNode == null)
            {
                linkNode = this.GetLinkReferenceNode();
            }

            if (linkNode == null)
            {
                throw new NonExistentLinkReferenceException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "No link  or link reference with the name '{0}' was found",
                        linkName));
            }
            linkNode.DeleteSelf();
            this.Update();
        }


        public bool LinkExists(string linkName)
        {
            if (string.IsNullOrEmpty(linkName))
            {
                throw new ArgumentNullException("linkName");
            }

            // An inline Link child returns true at once.
            if (this.GetLinkNode() != null)
            {
                return true;
            }

            if (this.GetLinkReferenceNode() != null)
            {
                if (this.ParentXidMLFile != null)
                {
                    return this.ParentXidMLFile.LinkExists(linkName);
                }
            }

            // Otherwise a channel in a file defers to the file's LinkExists for linkName, and a
            // standalone channel returns false.
            if (this.ParentXidMLFile != null)
            {
                return this.ParentXidMLFile.LinkExists(linkName);
            }

            return false;
        }


        public bool LinkReferenceExists(string linkName)
        {
            if (string.IsNullOrEmpty(linkName))
            {
                throw new ArgumentNullException("linkName");
            }


            // Answers from this channel's own LinkReference element; the parent file is not
            // consulted.
            return (this.GetLinkReferenceNode() != null) ? true : false;
        }


        public bool LinkInstanceExists(string linkName)
        {
            if (string.IsNullOrEmpty(linkName))
            {
                throw new ArgumentNullException("linkName");
            }


            // Answers from this channel's inline Link element only.
            return (this.GetLinkNode() != null) ? true : false;
        }
        #endregion

        #region Processes

        #region IProcesses Members

        public IProcessCollection Processes
        {
            get
            {
                // Each get rebuilds the processes through ProcessesHelper and wires every one to
                // UpdateProcess.
                return this.GetProcesses();
            }
        }


        public bool ProcessWithPackageNameExists(string packageName)
        {
            // Searches only this channel's XML, through ProcessesHelper.
            return ProcessesHelper.ProcessWithPackageNameExists(this.GetRootXidMLNode(), packageName);
        }


        public bool ProcessWithParameterNameExists(string parameterName)
        {
            return ProcessesHelper.ProcessWithParameterNameExists(this.GetRootXidMLNode(), parameterName);
        }


        public IProcess GetDefaultProcess()
        {
            // Each process handed out by the getters is wired by DoProcessHousekeeping, so its
            // edits return through UpdateProcess together with a location context.
            IProcess process = ProcessesHelper.GetDefaultProcess(GetRootXidMLNode(), this.mXidMLVersion);
            DoProcessHousekeeping(process);
            return process;
        }


        public IProcess GetProcessUsingPackageName(string packageName)
        {
            IProcess process = ProcessesHelper.GetProcessUsingPackageName(this.GetRootXidMLNode(), packageName, this.mXidMLVersion);
            DoProcessHousekeeping(process);
            return process;
        }


        public IProcess GetProcessUsingPackageName(string packageName, string mode)
        {
            // The mode string is passed through to ProcessesHelper alongside the package name and
            // the stored version.
            IProcess process = ProcessesHelper.GetProcessUsingPackageName(this.GetRootXidMLNode(), packageName, mode, this.mXidMLVersion);
            DoProcessHousekeeping(process);
            return process;
        }


        public IProcess GetProcessUsingParameterName(string parameterName)
        {
            IProcess process = ProcessesHelper.GetProcessUsingParameterName(this.GetRootXidMLNode(), parameterName, this.mXidMLVersion);
            DoProcessHousekeeping(process);
            return process;
        }


        public IProcess GetProcessUsingVendorName(string vendorName)
        {
            IProcess process = ProcessesHelper.GetProcessUsingVendorName(this.GetRootXidMLNode(), vendorName, this.mXidMLVersion);
            DoProcessHousekeeping(process);
            return process;
        }


        public void removeAllProcesses()
        {
            // The owner is notified once, after the helper has finished removing.
            ProcessesHelper.removeAllProcesses(this.GetRootXidMLNode());
            this.Update();
        }


        public void RemoveProcessWithPackageName(string packageName)
        {
            ProcessesHelper.RemoveProcessWithPackageName(this.GetRootXidMLNode(), packageName);
            this.Update();
        }

        public void RemoveProcessWithParameterName(string parameterName)
        {
            ProcessesHelper.RemoveProcessWithParameterName(this.GetRootXidMLNode(), parameterName);
            this.Update();
        }


        public void RemoveProcessWithVendorName(string vendorName)
        {
            ProcessesHelper.RemoveProcessWithVendorName(this.GetRootXidMLNode(), vendorName);
            this.Update();
        }


        public IProcess AddProcess()
        {
            // ProcessesHelper.AddProcess works on this channel's root node with the stored
            // version. The result is wired before the owner is notified.
            IProcess process = ProcessesHelper.AddProcess(this.GetRootXidMLNode(), this.mXidMLVersion);
            this.DoProcessHousekeeping(process);
            this.Update();
            return process;
        }


        public IProcess AddProcess(IList<IPackage> pacakges)
        {
            // The package list is passed through to the helper unchanged.
            IProcess process = ProcessesHelper.AddProcess(this.GetRootXidMLNode(), pacakges, this.mXidMLVersion);
            this.DoProcessHousekeeping(process);
            this.Update();
            return process;
        }
        #endregion  // Processes


        /// <summary>
        /// The owner's hook. Update invokes it with this channel after each change; when it is
        /// null, changes stay in the XML without notice.
        /// </summary>
        internal Instrument.ChannelUpdateDelegate UpdateDelegate
        {
            get
            {
                return mChannelUpdateDelegate;
            }
            set
            {
                mChannelUpdateDelegate = value;
            }
        }


        internal void UpdateSetting(ISetting setting)
        {
            if (setting == null)
            {
                throw new ArgumentNullException("setting");
            }

            IXidMLNode channteNode = this.GetRootXidMLNode();

            IXidMLNode settingNode = (setting as Setting).GetRootXidMLNode();

            // Finds the Setting whose Name child text equals the setting's current name and
            // replaces it with the setting's own root node.
            string query = string.Format(@"./Settings/Setting[Name[.=""{0}""]]", setting.Name);
            IXidMLNode oldNode = channteNode.SelectSingleNode(query);

            if (oldNode != null)
            {
                oldNode.ReplaceSelf(settingNode);
                this.Update();
            }
            else
            {
                // The exception message is the query text, so it names the setting that was not
                // found.
                throw new XidMLProcessingException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        query));
            }
        }


        internal void UpdateSpecification(ISpecification specification)
        {
            if (specification == null)
            {
                throw new ArgumentNullException("specification");
            }

            IXidMLNode channteNode = this.GetRootXidMLNode();

            IXidMLNode specificationNode = (specification as Specification).GetRootXidMLNode();

            // Same replace-by-name scheme as UpdateSetting, applied to the Specifications element.
            string query = string.Format(@"./Specifications/Specification[Name[.=""{0}""]]", specification.Name);
            IXidMLNode oldNode = channteNode.SelectSingleNode(query);

            if (oldNode != null)
            {
                oldNode.ReplaceSelf(specificationNode);
                this.Update();
            }
            else
            {
                throw new XidMLProcessingException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        query));
            }
        }


        internal void UpdateLinkDelegate(ILink link)
        {

            if (link == null)
            {
                throw new ArgumentNullException("link");
            }

            // Replaces the inline Link with the link's root node when one exists.
            IXidMLNode linkNode = this.GetLinkNode();

            if (linkNode != null)
            {
                IXidMLNode node = (link as Link).GetRootXidMLNode();
                linkNode.ReplaceSelf(node);
            }
            else
            {
                // If the channel holds only a LinkReference, that reference is replaced by the
                // full link node, turning the reference into an inline definition. With neither
                // node present nothing is replaced, but Update still runs.
                linkNode = this.GetLinkReferenceNode();

                if (linkNode != null)
                {
                    IXidMLNode node = (link as Link).GetRootXidMLNode();
                    linkNode.ReplaceSelf(node);
                }
            }
            this.Update();
        }


        internal void UpdateParameter(IParameter parameter)
        {
            // Only forwards the change to the owner; it writes nothing into this channel's XML.
            this.Update();
        }

        internal void UpdateParameterReference(string name, IParameterReference parameterReference)
        {
            if (parameterReference == null)
            {
                throw new ArgumentNullException("parameterReferecne");
            }

            // name is the reference's text before the edit, and parameterReference holds the
            // edited state; the old reference must exist.
            if (this.GetParameterReferenceNodeUsingName(name) == null)
            {
                throw new NonExistentParameterReferenceException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Parameter '{0}' does not appear to exist",
                        name));
            }

            // A rename onto a name that another reference already uses is refused, while keeping
            // the same name is allowed. For example, P1 to P2 throws when P2 is already
            // referenced, and P1 to P1 replaces the node in place.
            if (name != parameterReference.Name && this.GetParameterReferenceNodeUsingName(parameterReference.Name) != null)
            {
                throw new ParameterReferenceAlreadyExistsException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Parameter '{0}' already exists",
                        name));
            }

            IXidMLNode parameterReferenceNode = (parameterReference as IXVIVEL.XidML.Parameters.ParameterReference).GetRootXidMLNode();

            // The old element is found by its text, which is the name before the edit.
            string query = string.Format(
                @"./Parameters/ParameterReference[.=""{0}""]", name);
            IXidMLNode root = this.GetRootXidMLNode();
            IXidMLNode oldParameterNode = root.SelectSingleNode(query);

            if (oldParameterNode != null)
            {
                oldParameterNode.ReplaceSelf(parameterReferenceNode);
            }
            else
            {
                throw new XidMLProcessingException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        query));
            }
            this.Update();
        }


        internal void UpdateProcess(IProcess process, ProcessLocationContext locationContext)
        {
            // The location context is passed with the process so ProcessesHelper can place the
            // updated process in this channel's XML.
            ProcessesHelper.UpdateProcess(this.GetRootXidMLNode(), process, locationContext);
            this.Update();
        }


        private string GetProcessUpdateXPath(IProcess process)
        {
            // Thin wrapper over ProcessesHelper for the process's update path.
            return ProcessesHelper.GetProcessUpdateXPath(process);
        }


        private string GetProcessUpdateXPath(ProcessLocationContext locationContext)
        {
            // Same wrapper, built from a location context instead of a process.
            return ProcessesHelper.GetProcessUpdateXPath(locationContext);
        }
        #endregion

        #endregion

        #region Protected methods

        #region GetVendor() SetVendor()

        protected string GetVendorName()
        {
            // Reads the attribute directly; unlike the setter, it never creates the attribute.
            return this.GetRootXidMLNode().SelectNodeValue("./@VendorName");
        }


        protected void SetVendorName(string value)
        {
            // Creates an empty VendorName attribute first when it is missing, so the assignment
            // always has a node.
            IXidMLNode vendorNameNode = this.GetVendorNameNode();
            vendorNameNode.Value = value;
            this.Update();
        }

        #endregion

        #region GetDirection()

        protected void SetDirection(ChannelDirection direction)
        {
            // Creates an empty Direction attribute if there is none, before the value is chosen.
            IXidMLNode directionNode = this.GetDirectionNode();

            // The enum is written as its literal name. A value outside the three members leaves
            // the attribute's text as it was, and Update still runs.
            if (direction == ChannelDirection.Bidirectional)
            {
                directionNode.Value = "Bidirectional";
            }
            else if (direction == ChannelDirection.Input)
            {
                directionNode.Value = "Input";
            }
            else if (direction == ChannelDirection.Output)
            {
                directionNode.Value = "Output";
            }

            this.Update();
        }


        protected ChannelDirection GetDirection()
        {
            // Bidirectional is the fallback. Only the exact, case-sensitive strings "Input" and
            // "Output" map to the other members, so "" or "input" reads back as Bidirectional.
            ChannelDirection result = ChannelDirection.Bidirectional;

            string directionString = this.GetRootXidMLNode().SelectNodeValue("./@Direction");

            if (directionString.Equals("Input"))
            {
                result = ChannelDirection.Input;
            }
            else if (directionString.Equals("Output"))
            {
                result = ChannelDirection.Output;
            }

            return result;
        }
        #endregion

        #region GetSettings()

        protected ISettingCollection GetSettings()
        {
            SettingCollection settings = new SettingCollection();

            // The navigator's state is saved before the Select and restored afterward, so reading
            // settings does not move it for later calls.
            XPathNavigator nav = GetXPathNavigator();
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(nav);

            string strQuery = @"./Settings/Setting";
            XPathNodeIterator nodes = nav.Select(strQuery);

            while (nodes.MoveNext())
            {
                // Each element is reparsed from its OuterXml into a new Setting, wired to
                // UpdateSetting and keyed by its name.
                Setting setting = new Setting(nodes.Current.OuterXml);
                this.DoSettingHousekeeping(setting);
                settings.Add(setting.Name, setting);
            }

            navigatorHelper.ResetState(nav);

            return settings;
        }
        #endregion

        #region GetSpecifications()

        protected ISpecificationCollection GetSpecifications()
        {
            SpecificationCollection specifications = new SpecificationCollection();

            XPathNavigator nav = GetXPathNavigator();
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(nav);

            string strQuery = @"./Specifications/Specification";
            XPathNodeIterator nodes = nav.Select(strQuery);

            while (nodes.MoveNext())
            {
                // Each Specification element is reparsed into a new object, wired to
                // UpdateSpecification and keyed by name.
                Specification spec = new Specification(nodes.Current.OuterXml);
                this.DoSpecificationHousekeeping(spec);
                specifications.Add(spec.Name, spec);
            }

            navigatorHelper.ResetState(nav);

            return specifications;
        }
        #endregion

        #region GetProcesses()

        protected IProcessCollection GetProcesses()
        {
            IProcessCollection processes = ProcessesHelper.GetProcesses(this.GetRootXidMLNode(), mXidMLVersion);

            // The helper builds the collection; the loop then wires every process so its edits
            // return to this channel.
            foreach (IProcess process in processes)
            {
                DoProcessHousekeeping(process);
            }
            return processes;
        }
        #endregion

        #region GetParameters(), GetParameterReferences(), GetInstanceParameters() and SetParameterReferences()
        protected IParameterCollection GetParameters()
        {
            // The helper receives the parent file as well as the root node, and every returned
            // parameter is then wired to UpdateParameter.
            IParameterCollection parameters = ParametersHelper.GetParameters(this.ParentXidMLFile, this.GetRootXidMLNode());

            foreach (IParameter parameter in parameters)
            {
                this.DoParameterHousekeeping(parameter);
            }
            return parameters;
        }


        protected IParameterCollection GetInstanceParameters()
        {
            ParameterCollection parameters = new ParameterCollection();

            XPathNavigator nav = GetXPathNavigator();
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(nav);

            string strQuery = @"./Parameters/Parameter";
            XPathNodeIterator nodes = nav.Select(strQuery);

            while (nodes.MoveNext())
            {
                // Only Parameter elements inside this channel are read, each reparsed as a V3_0_0
                // Parameter and wired before being keyed by name.
                IXVIVEL.XidML.Parameter param = new IXVIVEL.XidML.Parameter(nodes.Current.OuterXml, SupportedXidMLVersions.V3_0_0);
                this.DoParameterHousekeeping(param);
                parameters.Add(param.Name, param);
            }

            navigatorHelper.ResetState(nav);
            return parameters;
        }


        protected IParameterCollection GetReferencedParameters()
        {
            // Resolves each ParameterReference's text through the parent file and skips references
            // that are empty or name a parameter the file lacks. A channel with no parent file
            // yields an empty collection. For example, references P1 and P2 in a file that defines
            // only P1 give one item.
            ParameterCollection parameters = new ParameterCollection();

            if (this.ParentXidMLFile != null)
            {
                XPathNavigator nav = GetXPathNavigator();
                XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
                navigatorHelper.SaveState(nav);
                string strQuery = @"./Parameters/ParameterReference";

                XPathNodeIterator nodes = nav.Select(strQuery);

                while (nodes.MoveNext())
                {
                    string name = nodes.Current.Value;

                    if (!string.IsNullOrEmpty(name) && this.ParentXidMLFile.ParameterExists(name))
                    {
                        IFtiComponent parameter = this.ParentXidMLFile.GetNamedParameter(name);
                        DoParameterHousekeeping(parameter as IParameter);
                        parameters.Add(parameter.Name, parameter as IParameter);
                    }
                }

                navigatorHelper.ResetState(nav);
            }
            return parameters;
        }


        private IParameterReferenceCollection GetParameterReferences()
        {

            // ParametersHelper reads the references; each is then wired so that an edit calls
            // UpdateParameterReference with its old name.
            IParameterReferenceCollection parameterReferences = ParametersHelper.GetParameterReferences(GetRootXidMLNode());

            foreach (IParameterReference parameterReference in parameterReferences)
            {
                this.DoParameterReferenceHousekeeping(parameterReference);
            }

            return parameterReferences;
        }
        #endregion

        #region GetLink()

        protected ILink GetLink()
        {
            ILink result = null;

            IXidMLNode linkNode = this.GetLinkNode();

            // An inline Link is reparsed into a new V3_0_0 Link and wired to UpdateLinkDelegate.
            if (linkNode != null)
            {
                result = new Link((linkNode as XidMLNode).OuterXml, SupportedXidMLVersions.V3_0_0);
                this.DoLinkHousekeeping(result);
            }
            else
            {
                IXidMLNode linkRef = this.GetLinkReferenceNode();


                // Otherwise the LinkReference is resolved by name through the parent file. The
                // result stays null when there is no parent file, no reference, empty reference
                // text or a name the file does not know.
                if (this.ParentXidMLFile != null)
                {
                    if (linkRef != null && (!string.IsNullOrEmpty(linkRef.Value) && this.ParentXidMLFile.LinkExists(linkRef.Value)))
                    {
                        // The file's link is returned without this channel's housekeeping, so its
                        // edits are not routed through UpdateLinkDelegate.
                        result = this.ParentXidMLFile.GetNamedLink(linkRef.Value);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Whichever Link or LinkReference the channel holds is removed, and the link is then
        /// added as AddLink adds it.
        /// </summary>
        protected void SetLink(ILink link)
        {
            if (link == null)
            {
                throw new ArgumentNullException("link");
            }

            IXidMLNode linkNode = this.GetLinkNode();

            if (linkNode == null)
            {
                linkNode = this.GetLinkReferenceNode();
            }

            // Deleting first clears the single-link check in AddLink. The deletion raises no
            // Update of its own; that comes from AddLink after the new link is attached.
            if (linkNode != null)
            {
                linkNode.DeleteSelf();
            }

            this.AddLink(link);
        }
        #endregion

        #endregion

        #region Private methods

        #region GetVendorNameNode()

        private IXidMLNode GetVendorNameNode()
        {
            // Creates an empty VendorName attribute when it is missing, the same pattern as
            // GetOrCreateAttribute.
            IXidMLNode result = this.GetRootXidMLNode().SelectSingleNode("./@VendorName");

            if (result == null)
            {
                result = this.GetRootXidMLNode().AddAttribute("VendorName", "");
            }

            return result;
        }
        #endregion

        #region GetDirectionNode()

        private IXidMLNode GetDirectionNode()
        {
            // Ensures a Direction attribute exists so SetDirection always has a node to write.
            return GetOrCreateAttribute("Direction");
        }
        #endregion

        #region GetParametersNode()

        private IXidMLNode GetParametersNode()
        {
            // Returns the Parameters element, appending an empty one first if the channel has
            // none.
            return GetOrCreateElement("Parameters");
        }
        #endregion

        #region GetParameterNodeUsingName(), GetParameterReferenceNodeUsingName()

        private IXidMLNode GetParameterNodeUsingName(string parameterName)
        {
            // Parameters are matched by their Name attribute, whereas settings and specifications
            // are matched by the text of a Name child element and references by their own text.
            IXidMLNode result = this.GetRootXidMLNode().SelectSingleNode(
                string.Format(
                    @"./Parameters/Parameter[@Name=""{0}""]", parameterName));

            return result;
        }


        private IXidMLNode GetParameterReferenceNodeUsingName(string parameterName)
        {
            // Matches a ParameterReference whose whole string value equals the name; the
            // VendorName attribute is not considered.
            IXidMLNode result = this.GetRootXidMLNode().SelectSingleNode(
                string.Format(
                    @"./Parameters/ParameterReference[.=""{0}""]", parameterName));

            return result;
        }
        #endregion

        #region GetSpecificationNodeUsingName()

        private IXidMLNode GetSpecificationNodeUsingName(string specificationName)
        {
            // Matches on the Name child element's text; only the first match is returned.
            IXidMLNode result = this.GetRootXidMLNode().SelectSingleNode(
                string.Format(
                    @"./Specifications/Specification[Name=""{0}""]", specificationName));

            return result;
        }

        private IXidMLNode GetSpecificationsNode()
        {
            // Creates the Specifications element on first use.
            return GetOrCreateElement("Specifications");
        }
        #endregion

        #region GetSettingNodeUsingName(), GetSettingsNode()

        private IXidMLNode GetSettingNodeUsingName(string settingName)
        {
            // Matches on the Name child element's text; only the first match is returned.
            IXidMLNode result = this.GetRootXidMLNode().SelectSingleNode(
                string.Format(
                    @"./Settings/Setting[Name=""{0}""]", settingName));

            return result;
        }

        private IXidMLNode GetSettingsNode()
        {
            // Creates the Settings element on first use.
            return GetOrCreateElement("Settings");
        }
        #endregion

        #region GetLinkNode() and GetLinkReferenceNode()

        private IXidMLNode GetLinkReferenceNode()
        {
            // Only the first direct LinkReference child is considered.
            IXidMLNode result = this.GetRootXidMLNode().SelectSingleNode(
                string.Format(
                    @"./LinkReference"));

            return result;
        }

        private IXidMLNode GetLinkNode()
        {
            // Only the first direct Link child is considered.
            IXidMLNode result = this.GetRootXidMLNode().SelectSingleNode(
                string.Format(
                    @"./Link"));

            return result;
        }
        #endregion

        #region GetProcessNodeUsingPackageReference() and GetProcessNodeUsingParameterReference()

        private IXidMLNode GetProcessNodeUsingPackageReference(string packageName)
        {
            // Thin wrapper that searches this channel's XML through ProcessesHelper.
            return ProcessesHelper.GetProcessNodeUsingPackageReference(this.GetRootXidMLNode(), packageName);
        }


        private IXidMLNode GetProcessNodeUsingParameterReference(string parameterName)
        {
            // Same wrapper, searching by parameter reference.
            return ProcessesHelper.GetProcessNodeUsingParameterReference(this.GetRootXidMLNode(), parameterName);
        }
        #endregion

        #region Misc helpers

        private IXidMLNode GetOrCreateElement(string nodeName)
        {
            IXidMLNode root = this.GetRootXidMLNode();
            // Looks only at direct children with the given name and appends an empty element when
            // none is found.
            IXidMLNode result = root.SelectSingleNode(string.Format("./{0}", nodeName));

            if (result == null)
            {
                result = root.AppendChild(nodeName);

                // A null from AppendChild becomes XidMLProcessingException, so callers always
                // receive a node or an exception.
                if (result == null)
                {
                    throw new XidMLProcessingException(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "Error processing XidML"));
                }
            }

            return result;
        }


        private IXidMLNode GetOrCreateAttribute(string attributeName)
        {
            IXidMLNode root = this.GetRootXidMLNode();
            // Looks for the attribute on the channel element and adds it with an empty value when
            // it is missing.
            IXidMLNode result = root.SelectSingleNode(string.Format("./@{0}", attributeName));

            if (result == null)
            {
                result = root.AddAttribute(attributeName, "");
            }

            return result;
        }


        private void Update()
        {
            // Nothing is notified while no owner delegate is set, for example on a channel created
            // standalone.
            if (this.UpdateDelegate != null)
            {
                this.UpdateDelegate(this);
            }
        }


        /// <summary>
        /// Records the channel's parent component on the parameter, if there is one. Other handlers
        /// already on the delegate are kept, unlike the other housekeeping methods, which overwrite
        /// the delegate.
        /// </summary>
        private void DoParameterHousekeeping(IParameter parameter)
        {
            if (this.GetParentComponent() != null)
            {
                (parameter as IXVIVEL.XidML.Parameter).StoreParentComponent(this.GetParentComponent());
            }
            // The handler is taken off first, so reading the shared parameters again adds no second one.
            (parameter as IXVIVEL.XidML.Parameter).UpdateDelegate = (Instrument.ParameterUpdateDelegate)Delegate.Combine(Delegate.Remove((parameter as IXVIVEL.XidML.Parameter).UpdateDelegate, new Instrument.ParameterUpdateDelegate(UpdateParameter)), new Instrument.ParameterUpdateDelegate(UpdateParameter));

        }


        /// <summary>
        /// Assignment replaces any existing handler, so the reference reports only to the channel
        /// that wired it last.
        /// </summary>
        private void DoParameterReferenceHousekeeping(IParameterReference parameterReference)
        {
            if (this.GetParentComponent() != null)
            {
                (parameterReference as IXVIVEL.XidML.Parameters.ParameterReference).StoreParentComponent(this.GetParentComponent());
            }
            (parameterReference as IXVIVEL.XidML.Parameters.ParameterReference).UpdateDelegate =
            new Instrument.ParameterReferenceUpdateDelegate(UpdateParameterReference);

        }


        /// <summary>
        /// Assignment replaces any earlier handler, so edits to the setting reach only this
        /// channel's UpdateSetting.
        /// </summary>
        private void DoSettingHousekeeping(ISetting setting)
        {
            if (this.GetParentComponent() != null)
            {
                (setting as IXVIVEL.XidML.Setting).StoreParentComponent(this.GetParentComponent());
            }
            (setting as IXVIVEL.XidML.Setting).UpdateDelegate = new Instrument.SettingUpdateDelegate(UpdateSetting);

        }


        /// <summary>
        /// Same scheme as the setting housekeeping, wired to UpdateSpecification.
        /// </summary>
        private void DoSpecificationHousekeeping(ISpecification specification)
        {
            if (this.GetParentComponent() != null)
            {
                (specification as Specification).StoreParentComponent(this.GetParentComponent());
            }

            (specification as Specification).UpdateDelegate = new Instrument.SpecificationUpdateDelegate(UpdateSpecification);
        }


        private void DoLinkHousekeeping(ILink link)
        {
            if (this.GetParentComponent() != null)
            {
                (link as IXVIVEL.XidML.Link).StoreParentComponent(this.GetParentComponent());
            }

            (link as IXVIVEL.XidML.Link).UpdateDelegate = new Instrument.LinkUpdateDelegate(UpdateLinkDelegate);
            // Unlike the other child types, the link also receives the parent XidML file, which it
            // may need to resolve names.
            link.StoreParentXidMLFile(this.GetParentXidMLFile());
        }


        /// <summary>
        /// Wires UpdateProcess and hands the process the parent file, along with the parent
        /// component when there is one.
        /// </summary>
        private void DoProcessHousekeeping(IProcess process)
        {
            if (this.GetParentComponent() != null)
            {
                (process as Process).StoreParentComponent(this.GetParentComponent());
            }

            (process as Process).UpdateDelegate = new Instrument.ProcessUpdateDelegate(UpdateProcess);
            (process as Process).StoreParentXidMLFile(this.ParentXidMLFile);
        }
        #endregion

        #endregion


        public IFtiComponent ParentComponent
        {
            get
            {
                // Returns the inherited mParentComponent field.
                return this.mParentComponent;
            }
        }

        // End IXVIVEL.XidML.Instrumentation.Channel
    }
}
