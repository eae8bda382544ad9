using System.Xml;
using System;
using System.Globalization;
using IXVIVEL.XML;
using System.Xml.XPath;
using System.Collections.Generic;
using IXVIVEL.XidML.Parameters;
using IXVIVEL.XidML.Builder;

namespace IXVIVEL.XidML
{
	/// <summary>
	/// Represents an algorithm within a XidML file.
	/// </summary>
	internal class Algorithm : FtiComponent , IAlgorithm
	{
        internal XidMLFile.AlgorithmUpdateDelegate mAlgorithmUpdateDelegate = null;

		/// <summary>
		/// Constructor method
		/// </summary>
        /// <param name="version">Version of XidML to construct</param>
        /// <exception cref="System.ArgumentNullException">Thrown when XidMLVersion is null</exception>
        internal Algorithm(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(version)
		{
		}

		/// <summary>
		/// Constructor method
		/// </summary>
        /// <param name="xml">String containing valid XML</param>
        /// <param name="version">Version of XidML to construct</param>
        /// <exception cref="System.ArgumentNullException">Thrown when xml parameter is null</exception>
        /// <exception cref="ArgumentException">Thrown when xml parameter cannot be deserialised</exception>
        internal Algorithm(string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(xml, version)
        {
        }

        /// <summary>
        /// Constructor method
        /// </summary>
        /// <param name="version">Version of XidML to construct</param>
        /// <exception cref="System.ArgumentNullException">Thrown when XidMLVersion is null</exception>
        internal Algorithm(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {     
        }

        /// <summary>
        /// Constructor method
        /// </summary>
        /// <param name="rootNavigator">An <see cref="XPathNavigator"/>
        /// that represents a configuration element.</param>
        /// <param name="version">Version of XidML to construct</param>
        /// <exception cref="System.ArgumentNullException">Thrown when XidMLVersion is null</exception>
        /// <remarks>This object will become dissociated from the
        /// <see cref="XPathNavigator"/> that is passed to it, in that changes
        /// to the navigator do not affect this object.</remarks>
        internal Algorithm(XPathNavigator rootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootNavigator, version)
        {
        }

        /// <summary>
        /// Gets or sets the callback method used to supply information about
        /// this component when it is updated
        /// </summary>
        internal XidMLFile.AlgorithmUpdateDelegate UpdateDelegate
        {
            get { return mAlgorithmUpdateDelegate; }
            set { mAlgorithmUpdateDelegate = value; }
        }
        /// <summary>
        /// Create a copy of this component but do not include a referece to 
        /// the parent file
        /// </summary>
        /// <returns>A copy of this <see cref="FtiComponent"/></returns>
        public override IFtiComponent ShallowClone()
        {
            // Stays null when this component has no navigator, so callers must handle a null
            // clone.
            IFtiComponent clone = null;
            //Cache the state of our navigator
            XPathNavigator nav = GetXPathNavigator();
            if (nav != null)
            {
                XMLNavigatorHelper helper = new XMLNavigatorHelper();
                // The navigator's position is saved here and restored once the clone is built, so
                // callers holding this navigator find it where they left it.
                helper.SaveState(nav);
                clone = null;
                // Get a copy of the XML that contains this object
                XmlNode root = this.GetRootNode();
                // Cloning the root node gives the copy its own XML tree, so deleting Input and
                // Output elements below touches only the copy.
                XmlNode cloneRoot = root.Clone();
                // Get a navigator over the xml
                XPathNavigator newNav = cloneRoot.CreateNavigator();
                // Names are collected into a list before any deletion, so the iterator is never
                // walked over a tree being changed underneath it.
                XPathNodeIterator itrInputs = newNav.Select("./Input/@Name");
                List<string> inputNames = new List<string>();
                foreach (XPathNavigator input in itrInputs)
                {
                    inputNames.Add(input.Value);
                }
                foreach (string inputName in inputNames)
                {
                    // Only the first Input with each name is deleted per pass. Two Inputs with the
                    // same name appear twice in the list, so both are still removed.
                    XPathNavigator inputNode = newNav.SelectSingleNode(string.Format("./Input[@Name=\"{0}\"]", inputName));
                    if (inputNode != null)
                    {
                        inputNode.DeleteSelf();
                    }
                }
                // Output elements are stripped the same way, leaving the clone with no parameter
                // or argument links.
                XPathNodeIterator itrOutputs = newNav.Select("./Output/@Name");
                List<string> outputNames = new List<string>();
                foreach (XPathNavigator output in itrOutputs)
                {
                    outputNames.Add(output.Value);
                }
                foreach (string outputName in outputNames)
                {
                    XPathNavigator outputNode = newNav.SelectSingleNode(string.Format("./Output[@Name=\"{0}\"]", outputName));
                    if (outputNode != null)
                    {
                        outputNode.DeleteSelf();
                    }
                }
                // The factory is picked by AlgorithmType, so a window-function algorithm is cloned
                // as a window-function algorithm and not as a script.
                clone = XidMLAlgorithmFactory.Create(AlgorithmType, newNav, mXidMLVersion);
                // The stripped navigator is stored so the clone reads and writes the copied XML
                // rather than this object's tree.
                clone.StoreXPathNavigator(newNav);
                clone.Name = this.Name;
                helper.ResetState(nav);
            }
            return clone;
        }

        /// <summary>
        /// Gets the <see cref="XidMLAlgorithmTypes"/> of the algorithm.
        /// </summary>
        protected virtual XidMLAlgorithmTypes AlgorithmType
        {
            get
            {
                // Every type that does not implement IWindowFunctionAlgorithm is treated as a
                // script algorithm.
                if (this is IXVIVEL.XidML.Algorithms.IWindowFunctionAlgorithm)
                {
                    return XidMLAlgorithmTypes.WindowFunction;
                }
                else
                {
                    return XidMLAlgorithmTypes.Algorithm;
                }
            }
        }

        internal override void Update()
        {
            // A registered callback takes precedence, and the file navigator is refreshed directly
            // only when no callback is set.
            if (UpdateDelegate != null)
            {
                UpdateDelegate(this);
            }
            else
            {
                UpdateFileNavigator(this);
            }
        }

        #region IAlgorithm Members

        /// <summary>
        /// Gets a <see cref="IParameterCollection"/> containing all the algorithm input parameters.
        /// </summary>
        /// <remarks>If parameters are added to this collection or removed from the collection
        /// then these parameters will be added or removed from the corresponding XML instance
        /// not just this collection object.</remarks>
        public IParameterCollection InputParameters
        {
            get
            {
                return GetInputParameters();
            }
        }

        /// <summary>
        /// Gets a <see cref="IParameterReferenceCollection"/> of parameter references
        /// used as input parameters, that is, the ParameterReference elements within
        /// an Input description of an Algorithm.
        /// </summary>
        /// <remarks>Parameter references are used, rather than actual Parameter objects,
        /// because the actual parameters may not be defined within the algorithm description,
        /// or indeed within the current XidML file.</remarks>
        public IParameterReferenceCollection InputParameterReferences
        {
            get
            {
                return GetInputParameterReferences();
            }
        }

        /// <summary>
        /// Gets the max. number of input parameters
        /// </summary>
        /// <remarks>A null indicates there is no maximum defined</remarks>
        public int? MaximumNumberOfInputParameters
        {
            get
            {
                return GetMaximumNumberOfInputParameters();
            }
        }

        /// <summary>
        /// Gets the min. number of input parameters
        /// </summary>
        /// <remarks>A null indicates there is no minimum defined</remarks>
        public int? MinimumNumberOfInputParameters
        {
            get
            {
                return GetMinimumNumberOfInputParameters();
            }
        }

        /// <summary>
        /// Gets a <see cref="IParameterCollection"/> containing all the algorithm output parameters.
        /// </summary>
        /// <remarks>If parameters are added to this collection or removed from the collection
        /// then these parameters will be added or removed from the corresponding XML instance
        /// not just this collection object.</remarks>
        public IParameterCollection OutputParameters
        {
            get
            {
                return GetOutputParameters();
            }
        }

        /// <summary>
        /// Gets a <see cref="IParameterReferenceCollection"/> of parameter references
        /// used as output parameters, that is, the ParameterReference elements within
        /// an Output description of an Algorithm.
        /// </summary>
        /// <remarks>Parameter references are used, rather than actual Parameter objects,
        /// because the actual parameters may not be defined within the algorithm description,
        /// or indeed within the current XidML file.</remarks>
        public IParameterReferenceCollection OutputParameterReferences
        {
            get
            {
                return GetOutputParameterReferences();
            }
        }

        /// <summary>
        /// Gets the min. number of output parameters
        /// </summary>
        /// <remarks>A null indicates there is no minimum defined</remarks>
        public int? MinimumNumberOfOutputParameters
        {
            get
            {
                return GetMinimumNumberOfOutputParameters();
            }
        }

        /// <summary>
        /// Gets the max. number of output parameters
        /// </summary>
        /// <remarks>A null indicates there is no maximum defined</remarks>
        public int? MaximumNumberOfOutputParameters
        {
            get
            {
                return GetMaximumNumberOfOutputParameters();
            }
        }

        /// <summary>
        /// Indicates whether the algorithm has an input parameter
        /// associated with it using the specified parameter name
        /// </summary>
        /// <param name="parameterName">Name of the parameter to look for</param>
        /// <returns>True if the algorithm already has an input parameter
        /// with the specified parameter name</returns>
        /// <exception cref="ArgumentNullException">Thrown when parameterName is null</exception>
        public bool InputParameterExists(string parameterName)
        {
            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }
            // Get us to the Input/ParameterReference with the given name
            return this.NodeExists("./Input/ParameterReference[" + "." + "='" + parameterName + "']");
        }

        /// <summary>
        /// Indicates whether the algorithm has an output parameter
        /// associated with it using the specified parameter name
        /// </summary>
        /// <param name="parameterName">Name of the parameter to look for</param>
        /// <returns>True if the algorithm already has an output parameter
        /// with the specified parameter name</returns>
        /// <exception cref="ArgumentNullException">Thrown when parameterName is null</exception>
        public bool OutputParameterExists(string parameterName)
        {
            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }
            // Get us to the Output/ParameterReference with the given name
            return this.NodeExists("./Output/ParameterReference[" + "." + "='" + parameterName + "']");
        }

        /// <summary>
        /// Gets the input parameter with the specified name.
        /// </summary>
        /// <param name="parameterName">Name of the input parameter to be found.</param>
        /// <returns>Input parameter with the specified name. If such a parameter doesn't exist, returns null.</returns>
        public IParameter GetInputParameter(string parameterName)
        {
            // An empty name is rejected here with ArgumentNullException, the same as null.
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException("parameterName");
            }
            IParameter parameter = null;
            IXidMLNode node = GetInputParameterReferenceNodeUsingParameterName(parameterName);
            // A missing reference and a missing parent file both throw. Null is returned only when
            // the reference exists but the file has no parameter with that name.
            if (node != null && this.ParentXidMLFile != null)
            {
                if (!string.IsNullOrEmpty(parameterName) && this.ParentXidMLFile.ParameterExists(parameterName))
                {
                    // We've found the parameterReference name, so get the parameter itself
                    parameter = this.ParentXidMLFile.GetNamedParameter(parameterName);
                }
            }
            else
            {
                // We didn't find a valid reference, so send back an exception
                throw new NonExistentAlgorithmInputParameterException(
                    string.Format(CultureInfo.InvariantCulture, "The parameter '{0}' could not be found",
                                  parameterName));
            }
            return parameter;
        }

        /// <summary>
        /// Gets the output parameter with the specified name.
        /// </summary>
        /// <param name="parameterName">Name of the output parameter to be found.</param>
        /// <returns>Output parameter with the specified name. If such a parameter doesn't exist, returns null.</returns>
        public IParameter GetOutputParameter(string parameterName)
        {
            // An empty name is rejected here with ArgumentNullException, the same as null.
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException("parameterName");
            }
            IParameter parameter = null;
            IXidMLNode node = GetOutputParameterReferenceNodeUsingParameterName(parameterName);
            // Same rule as GetInputParameter: throw when either the reference or the parent file
            // is missing, and return null when the parameter itself is absent.
            if (node != null && this.ParentXidMLFile != null)
            {
                if (!string.IsNullOrEmpty(parameterName) && this.ParentXidMLFile.ParameterExists(parameterName))
                {
                    // We've found the reference name, so get the parameter itself
                    parameter = this.ParentXidMLFile.GetNamedParameter(parameterName);
                }
            }
            else
            {
                // We didn't find a valid reference, so send back an exception
                throw new NonExistentAlgorithmOutputParameterException(
                    string.Format(CultureInfo.InvariantCulture, "The parameter '{0}' could not be found",
                                  parameterName));
            }           
            return parameter;
        }

        /// <summary>
        /// Associates the specified input parameter with the algorithm
        /// </summary>
        /// <param name="parameterName">Name of input parameter to be added.</param>
        /// <exception cref="ParameterReferenceAlreadyExistsException">Thrown when the algorithm already has this input parameter associated with it</exception>
        /// <exception cref="ArgumentNullException">Thrown when parameterName is null</exception>
        public void AddInputParameter(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException("parameterName");
            }
            // Duplicates are found through the ParameterReference child text, not the Name
            // attribute, so a duplicate reference is rejected even if its Input element has a
            // different Name.
            IXidMLNode inputNode = GetInputNodeUsingParameterName(parameterName);
            if (inputNode != null)
            {

                throw new ParameterReferenceAlreadyExistsException(
                    string.Format(CultureInfo.InvariantCulture, "The parameter '{0}' already exists", parameterName));
            }
            // When Documentation exists, the new Input goes right after it. Otherwise it goes in
            // first under the algorithm root.
            if (this.Documentation != null)
            {
                GetRootXidMLNode().SelectSingleNode("./Documentation").InsertXMLTreeAfter(GetXMLForInputElement(parameterName));
            }
            else
            {
                GetRootXidMLNode().PrependXMLTree(GetXMLForInputElement(parameterName));
            }
            Update();
        }

        /// <summary>
        /// Associates the specified output parameter with the algorithm
        /// </summary>
        /// <param name="parameterName">Name of output parameter to be added.</param>
        /// <exception cref="ParameterReferenceAlreadyExistsException">Thrown when the algorithm already has this output parameter associated with it</exception>
        /// <exception cref="ArgumentNullException">Thrown when parameterName is null</exception>
        public void AddOutputParameter(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException("parameterName");
            }
            IXidMLNode outputNode = GetOutputNodeUsingParameterName(parameterName);
            if (outputNode != null)
            {

                throw new ParameterReferenceAlreadyExistsException(
                    string.Format(CultureInfo.InvariantCulture, "The parameter '{0}' already exists", parameterName));
            }
            // Output elements are always appended to the algorithm root, whether or not
            // Documentation exists.
            GetRootXidMLNode().AppendXMLTree(GetXMLForOutputElement(parameterName));
            Update();
        }

        /// <summary>
        /// Removes the input parameter specified by the parameter name from the algorithm
        /// </summary>
        /// <param name="parameterName">Name of input parameter to be removed</param>
        /// <remarks>Does not remove the parameter specified by the parameter name from the Parameters section of the XidML file, use
        /// <see cref="XidMLFile.RemoveParameter"/> to remove explicit parameters.
        /// </remarks>
        /// <exception cref="NonExistentAlgorithmInputParameterException">Thrown when input parameter doesn't exist</exception>
        /// <exception cref="ArgumentNullException">Thrown when parameterName is null</exception>
        public void RemoveInputParameter(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException("parameterName");
            }
            // The whole Input element containing the reference is deleted, not just the
            // ParameterReference child.
            IXidMLNode inputNode = GetInputNodeUsingParameterName(parameterName);
            if (inputNode != null)
            {
                inputNode.DeleteSelf();
                Update();
            }
            else
            {
                throw new NonExistentAlgorithmInputParameterException(
                    string.Format(CultureInfo.InvariantCulture, "The parameter '{0}' does not exist", parameterName));
            }
        }

        /// <summary>
        /// Removes the output parameter specified by the parameter name from the algorithm
        /// </summary>
        /// <param name="parameterName">Name of output parameter to be removed</param>
        /// <remarks>Does not remove the parameter specified by the parameter name from the Parameters section of the XidML file, use
        /// <see cref="XidMLFile.RemoveParameter"/> to remove explicit parameters.
        /// </remarks>
        /// <exception cref="NonExistentAlgorithmOutputParameterException">Thrown when output parameter doesn't exist</exception>
        /// <exception cref="ArgumentNullException">Thrown when parameterName is null</exception>
        public void RemoveOutputParameter(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException("parameterName");
            }
            IXidMLNode outputNode = GetOutputNodeUsingParameterName(parameterName);
            if (outputNode != null)
            {
                outputNode.DeleteSelf();
                Update();
            }
            else
            {
                throw new NonExistentAlgorithmOutputParameterException(
                    string.Format(CultureInfo.InvariantCulture, "The parameter '{0}' does not exist", parameterName));
            }
        }

        #endregion



        #region IAlgorithm Members

        /// <summary>
        /// Gets a list of the input algorithm arguments defined within the algorithm.
        /// </summary>
        /// <remarks>If arguments are added to these lists or removed from the list
        /// then these arguments will be added or removed from the corresponding XML instance
        /// not just this list object.</remarks>
        public IList<string> InputArguments
        {
            get
            {
                return GetInputArguments();
            }
        }

        /// <summary>
        /// Gets a list of the input algorithm arguments defined within the algorithm.
        /// </summary>
        IList<string> GetInputArguments()
        {
            // Returns an empty list when the algorithm has no parent file.
            IList<string> arguments = new List<string>();
            if (ParentXidMLFile != null)
            {
                XPathNavigator nav = ((this.GetRootXidMLNode() as XidMLNode).RootNavigator);
                XMLNavigatorHelper navHelper = new XMLNavigatorHelper();
                navHelper.SaveState(nav);
                // Only Input elements that carry an ArgumentName attribute contribute, so
                // parameter Inputs that have just a Name are skipped.
                string xp = "./Input/@ArgumentName";
                XPathNodeIterator itr = nav.Select(xp);
                while (itr.MoveNext())
                {
                    string argumentName = itr.Current.Value;
                    arguments.Add(argumentName);
                }
                navHelper.ResetState(nav);
            }
            return arguments;
        }

        /// <summary>
        /// Defines the maximum number of input arguments to the algorithm
        /// </summary>
        /// <remarks>By default returns null.</remarks>
        public int? MaximumNumberOfInputArguments
        {
            get
            {
                return GetMaximumNumberOfInputArguments();
            }
        }

        /// <summary>
        /// Defines the maximum number of input arguments to the algorithm
        /// </summary>
        /// <remarks>By default returns null.  Must be overridden to support a maximum.</remarks>
        protected virtual int? GetMaximumNumberOfInputArguments()
        {
            return null;
        }

        /// <summary>
        /// Defines the minimum number of input arguments to the algorithm
        /// </summary>
        public int? MinimumNumberOfInputArguments
        {
            get
            {
                return GetMinimumNumberOfInputArguments();
            }
        }

        /// <summary>
        /// Defines the minimum number of input arguments to the algorithm
        /// Is null by default.
        /// </summary>
        int? GetMinimumNumberOfInputArguments()
        {
            return null;
        }

        /// <summary>
        /// Gets a list of the output algorithm arguments defined within the algorithm.
        /// </summary>
        /// <remarks>If arguments are added to these lists or removed from the list
        /// then these arguments will be added or removed from the corresponding XML instance
        /// not just this list object.</remarks>
        public IList<string> OutputArguments
        {
            get
            {
                return GetOutputArguments();
            }
        }

        /// <summary>
        /// Gets a list of the output algorithm arguments defined within the algorithm.
        /// </summary>
        IList<string> GetOutputArguments()
        {
            // Returns an empty list when the algorithm has no parent file.
            IList<string> arguments = new List<string>();
            if (ParentXidMLFile != null)
            {
                XPathNavigator nav = ((this.GetRootXidMLNode() as XidMLNode).RootNavigator);
                XMLNavigatorHelper navHelper = new XMLNavigatorHelper();
                navHelper.SaveState(nav);
                string xp = "./Output/@ArgumentName";
                XPathNodeIterator itr = nav.Select(xp);
                while (itr.MoveNext())
                {
                    string argumentName = itr.Current.Value;
                    arguments.Add(argumentName);
                }
                navHelper.ResetState(nav);
            }
            return arguments;
        }

        /// <summary>
        /// Defines the maximum number of output arguments from the algorithm
        /// </summary>
        public int? MaximumNumberOfOutputArguments
        {
            get
            {
                return GetMaximumNumberOfOutputArguments();
            }
        }

        /// <summary>
        /// Defines the maximum number of output arguments from the algorithm
        /// </summary>
        int? GetMaximumNumberOfOutputArguments()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the minimum number of output arguments from the algorithm
        /// </summary>
        public int? MinimumNumberOfOutputArguments
        {
            get
            {
                return GetMinimumNumberOfOutputArguments();
            }
        }

        /// <summary>
        /// Defines the minimum number of output arguments from the algorithm
        /// </summary>
        int? GetMinimumNumberOfOutputArguments()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Indicates whether the algorithm has an input argument
        /// associated with it using the specified argument name
        /// </summary>
        /// <param name="argumentName">Name of the argument to look for</param>
        /// <returns>True if the algorithm already has an input argument
        /// with the specified argument name</returns>
        /// <exception cref="ArgumentNullException">Thrown when argumentName is null</exception>
        public bool InputArgumentExists(string argumentName)
        {
            // Argument lookups reject empty names as well as null, whereas the parameter lookups
            // above reject only null.
            if (string.IsNullOrEmpty(argumentName))
            {
                throw new ArgumentNullException("argumentName",
                                                string.Format(CultureInfo.InvariantCulture,
                                                              "Need to provide an 'argumentName' parameter"));
            }
            // Get us to the Input/@ArgumentName with the given name
            return this.NodeExists("./Input/@ArgumentName[" + "." + "='" + argumentName + "']");
        }

        /// <summary>
        /// Indicates whether the algorithm has an output argument
        /// associated with it using the specified argument name
        /// </summary>
        /// <param name="argumentName">Name of the argument to look for</param>
        /// <returns>True if the algorithm already has an output argument
        /// with the specified argument name</returns>
        /// <exception cref="ArgumentNullException">Thrown when argumentName is null</exception>
        public bool OutputArgumentExists(string argumentName)
        {
            if (string.IsNullOrEmpty(argumentName))
            {
                throw new ArgumentNullException("argumentName", string.Format(CultureInfo.InvariantCulture, "Need to provide an 'argumentName' parameter"));
            }
            // Get us to the Output/@ArgumentName with the given name
            return this.NodeExists("./Output/@ArgumentName[" + "." + "='" + argumentName + "']");
        }

        /// <summary>
        /// Checks if method is supported by the specified XidML version
        /// </summary>
        protected bool IsMethodSupportedInThisVersion(SupportedXidMLVersions xidMLVersion)
        {
            switch (xidMLVersion)
            {
                // V3_0_0 and V3_0_1 are the versions where argument methods are refused; every
                // other version is accepted.
                case SupportedXidMLVersions.V3_0_0:
                case SupportedXidMLVersions.V3_0_1:
                    {
                        return false;
                    }
                default:
                    {
                        break;
                    }
            }
            return true;
        }


        /// <summary>
        /// Adds an input argument with the specified name.
        /// </summary>
        /// <exception cref="IncompatibleXidMLVersionException">Thrown if version of XidML doesn't support this method</exception>
        /// <exception cref="ArgumentNullException">Thrown if argumentName is empty or null</exception>
        public void AddInputArgument(string argumentName)
        {
            if (!IsMethodSupportedInThisVersion(this.mXidMLVersion))
            {
                throw new IncompatibleXidMLVersionException(string.Format(CultureInfo.InvariantCulture, "This method was only introduced in XidML-3.1.0"));
            }
            if (string.IsNullOrEmpty(argumentName))
            {
                throw new ArgumentNullException("argumentName", string.Format(CultureInfo.InvariantCulture, "Need to provide an 'argumentName' parameter"));
            }
            // An existing argument with the same name makes this call a no-op. Adding a parameter
            // that already exists throws instead.
            IXidMLNode node = GetInputArgumentNodeUsingName(argumentName);
            if (node != null)
            {
                // An input argument by this name already exists, so leave it as it is
                return;
            }
            else
            {
                if (this.Documentation != null)
                {
                    GetRootXidMLNode().SelectSingleNode("./Documentation").InsertXMLTreeAfter(GetXMLForInputArgumentElement(argumentName));
                }
                else
                {
                    GetRootXidMLNode().PrependXMLTree(GetXMLForInputArgumentElement(argumentName));
                }
                Update();
            }
        }
        /// <summary>
        /// Obtains the XML for a new input element with the specified argument name
        /// </summary>
        protected string GetXMLForInputArgumentElement(string argumentName)
        {
            // The name is inserted into the XML without escaping, so a quote or an angle bracket
            // in it produces malformed XML.
            return string.Format("<Input ArgumentName='{0}'/>", argumentName);
        }

        /// <summary>
        /// Gets the specified input argument node, or null if it doesn't exist
        /// </summary>
        /// <param name="argumentName">Name of the input argument</param>
        protected IXidMLNode GetInputArgumentNodeUsingName(string argumentName)
        {
            return GetRootXidMLNode().SelectSingleNode(string.Format("./Input[@ArgumentName[.='{0}']]", argumentName));
        }

        /// <summary>
        /// Adds an output argument with the specified name.
        /// </summary>
        /// <exception cref="IncompatibleXidMLVersionException">Thrown if version of XidML doesn't support this method</exception>
        /// <exception cref="ArgumentNullException">Thrown if argumentName is empty or null</exception>
        public void AddOutputArgument(string argumentName)
        {
            if (!IsMethodSupportedInThisVersion(this.mXidMLVersion))
            {
                throw new IncompatibleXidMLVersionException(string.Format(CultureInfo.InvariantCulture, "This method was only introduced in XidML-3.1.0"));
            }
            if (string.IsNullOrEmpty(argumentName))
            {
                throw new ArgumentNullException("argumentName", string.Format(CultureInfo.InvariantCulture, "Need to provide an 'argumentName' parameter"));
            }
            // An existing output argument with the same name makes this call a no-op, and no
            // exception is thrown.
            IXidMLNode node = GetOutputArgumentNodeUsingName(argumentName);
            if (node != null)
            {
                // An output argument by this name already exists, so leave it as it is
                return;
            }
            else
            {
                // Unlike AddOutputParameter, an output argument goes right after Documentation when
                // that exists, and otherwise first under the root.
                if (this.Documentation != null)
                {
                    GetRootXidMLNode().SelectSingleNode("./Documentation").InsertXMLTreeAfter(GetXMLForOutputArgumentElement(argumentName));
                }
                else
                {
                    GetRootXidMLNode().PrependXMLTree(GetXMLForOutputArgumentElement(argumentName));
                }
                Update();
            }
        }
        /// <summary>
        /// Obtains the XML for a new Output element with the specified argument name
        /// </summary>
        protected string GetXMLForOutputArgumentElement(string argumentName)
        {
            return string.Format("<Output ArgumentName='{0}'/>", argumentName);
        }

        /// <summary>
        /// Gets the specified output argument node, or null if it doesn't exist
        /// </summary>
        /// <param name="argumentName">Name of the output argument</param>
        protected IXidMLNode GetOutputArgumentNodeUsingName(string argumentName)
        {
            return GetRootXidMLNode().SelectSingleNode(string.Format("./Output[@ArgumentName[.='{0}']]", argumentName));
        }

        /// <summary>
        /// Removes the specified input argument from the list of arguments
        /// </summary>
        /// <exception cref="IncompatibleXidMLVersionException">Thrown if version of XidML doesn't support this method</exception>
        /// <exception cref="ArgumentNullException">Thrown if argumentName is null</exception>
        public void RemoveInputArgument(string argumentName)
        {
            if (!IsMethodSupportedInThisVersion(this.mXidMLVersion))
            {
                throw new IncompatibleXidMLVersionException(string.Format(CultureInfo.InvariantCulture, "This method was only introduced in XidML-3.1.0"));
            }
            if (string.IsNullOrEmpty(argumentName))
            {
                throw new ArgumentNullException("argumentName",
                                                string.Format(CultureInfo.InvariantCulture,
                                                              "Need to provide an 'argumentName' parameter"));
            }
            IXidMLNode argNode = GetInputArgumentNodeUsingName(argumentName);
            if (argNode != null)
            {
                argNode.DeleteSelf();
                Update();
            }
            else
            {
                throw new NonExistentAlgorithmInputArgumentException(
                    string.Format(CultureInfo.InvariantCulture, "The argument '{0}' does not exist", argumentName));
            }
        }
        /// <summary>
        /// Removes the specified output argument from the list of arguments
        /// </summary>
        /// <exception cref="IncompatibleXidMLVersionException">Thrown if version of XidML doesn't support this method</exception>
        /// <exception cref="ArgumentNullException">Thrown if argumentName is null</exception>
        public void RemoveOutputArgument(string argumentName)
        {
            if (!IsMethodSupportedInThisVersion(this.mXidMLVersion))
            {
                throw new IncompatibleXidMLVersionException(string.Format(CultureInfo.InvariantCulture, "This method was only introduced in XidML-3.1.0"));
            }
            if (string.IsNullOrEmpty(argumentName))
            {
                throw new ArgumentNullException("argumentName",
                                                string.Format(CultureInfo.InvariantCulture,
                                                              "Need to provide an 'argumentName' parameter"));
            }
            IXidMLNode argNode = GetOutputArgumentNodeUsingName(argumentName);
            if (argNode != null)
            {
                argNode.DeleteSelf();
                Update();
            }
            else
            {
                throw new NonExistentAlgorithmOutputArgumentException(
                    string.Format(CultureInfo.InvariantCulture, "The argument '{0}' does not exist", argumentName));
            }
        }
        #endregion

        /// <summary>
        /// Gets the input parameters associated with the algorithm.
        /// </summary>
        protected IParameterCollection GetInputParameters()
        {
            ParameterCollection collection = new ParameterCollection();
            // Returns an empty collection when there is no parent file. References naming
            // parameters that are not defined in the file are skipped silently.
            if (ParentXidMLFile != null)
            {
                XPathNavigator nav = ((this.GetRootXidMLNode() as XidMLNode).RootNavigator);
                XMLNavigatorHelper navHelper = new XMLNavigatorHelper();
                navHelper.SaveState(nav);
                string xp = "./Input/ParameterReference";
                XPathNodeIterator itr = nav.Select(xp);
                while (itr.MoveNext())
                {
                    string inputParam = itr.Current.Value;
                    if (!string.IsNullOrEmpty(inputParam) && ParentXidMLFile.ParameterExists(inputParam))
                    {
                        IFtiComponent component = ParentXidMLFile.GetNamedParameter(inputParam);
                        IParameter parameter = component as IParameter;
                        // The key is taken from the file's parameter, so two references to the
                        // same name would make the collection receive a duplicate key.
                        collection.Add(component.Name, parameter);
                    }
                }
                navHelper.ResetState(nav);
            }
            return collection;
        }

        /// <summary>
        /// Gets the output parameters associated with the algorithm.
        /// </summary>
        protected IParameterCollection GetOutputParameters()
        {
            ParameterCollection collection = new ParameterCollection();
            if (ParentXidMLFile != null)
            {
                XPathNavigator nav = ((this.GetRootXidMLNode() as XidMLNode).RootNavigator);
                XMLNavigatorHelper navHelper = new XMLNavigatorHelper();
                navHelper.SaveState(nav);
                string xp = "./Output/ParameterReference";
                XPathNodeIterator itr = nav.Select(xp);
                while(itr.MoveNext()) 
                {
                    string outputParam = itr.Current.Value;
                    if (!string.IsNullOrEmpty(outputParam) && ParentXidMLFile.ParameterExists(outputParam))
                    {
                        IFtiComponent component = ParentXidMLFile.GetNamedParameter(outputParam);
                        IParameter parameter = component as IParameter;
                        collection.Add(component.Name, parameter);
                    }
                }
                navHelper.ResetState(nav);
            }
            return collection;
        }

        /// <summary>
        /// Gets the IParameterReferenceCollection for the algorithm output parameters.
        /// </summary>
        protected IParameterReferenceCollection GetOutputParameterReferences()
        {
            ParameterReferenceCollection parameters = new ParameterReferenceCollection();
            // Unlike GetInputParameters, this runs without a parent file, because it reads the
            // references straight from the algorithm's own XML.
            XPathNavigator nav = this.GetXPathNavigator();
            XMLNavigatorHelper navHelper = new XMLNavigatorHelper();
            navHelper.SaveState(nav);
            string xp = "./Output/ParameterReference";
            XPathNodeIterator itr = nav.Select(xp);
            while (itr.MoveNext())
            {
                // Each reference is built from a copy of its XML, so it edits the document only
                // through the callback set up by DoParameterReferenceHousekeeping.
                IParameterReference parameterReference = new ParameterReference(itr.Current.OuterXml);
                DoParameterReferenceHousekeeping(parameterReference);
                parameters.Add(parameterReference.Name, parameterReference);
            }
            navHelper.ResetState(nav);
            return parameters;
        }

        /// <summary>
        /// Gets the IParameterReferenceCollection for the algorithm input parameters.
        /// </summary>
        protected IParameterReferenceCollection GetInputParameterReferences()
        {
            ParameterReferenceCollection parameters = new ParameterReferenceCollection();
            XPathNavigator nav = this.GetXPathNavigator();
            XMLNavigatorHelper navHelper = new XMLNavigatorHelper();
            navHelper.SaveState(nav);
            string xp = "./Input/ParameterReference";
            XPathNodeIterator itr = nav.Select(xp);
            while (itr.MoveNext())
            {
                IParameterReference parameterReference = new ParameterReference(itr.Current.OuterXml);
                // The parent and callback are wired up so that renaming this reference later
                // rewrites the algorithm's XML through UpdateParameterReferenceDelegate.
                DoParameterReferenceHousekeeping(parameterReference);
                parameters.Add(parameterReference.Name, parameterReference);
            }
            navHelper.ResetState(nav);
            return parameters;
        }

        /// <summary>
        /// Every reference handed out is linked back to this algorithm so that renames through it
        /// reach the document.
        /// </summary>
        private void DoParameterReferenceHousekeeping(IParameterReference parameter)
        {
            (parameter as ParameterReference).StoreParentComponent(this);
            (parameter as ParameterReference).UpdateDelegate = UpdateParameterReferenceDelegate;
        }
        /// <summary>
        /// Callback method used to provide information about a parameter reference
        /// within the algorithm. Should always be supplied to created ParameterReferences
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown if name or parameterReference is null</exception>
        internal void UpdateParameterReferenceDelegate(string name, IParameterReference parameterReference)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            if (parameterReference == null)
            {
                throw new ArgumentNullException("parameterReferecne");
            }
            // The old name must refer to an existing parameter reference
            if (GetInputParameterReferenceNodeUsingParameterName(name) == null &&
                GetOutputParameterReferenceNodeUsingParameterName(name) == null)
            {
                throw new NonExistentParameterReferenceException(
                    string.Format(CultureInfo.InvariantCulture,
                                  "Parameter '{0}' does not appear to exist", name));
            }
            // The new name must not already be in use
            if (name != parameterReference.Name)
            {
                if (GetInputParameterReferenceNodeUsingParameterName(parameterReference.Name) != null)
                {
                    throw new ParameterReferenceAlreadyExistsException(
                        string.Format(CultureInfo.InvariantCulture,
                                      "Parameter '{0}' already exists", name));
                }
            }
            // Create a node representing the replacement part of the XidML
            string inputElementXMLString = GetXMLForInputElement(parameterReference.Name);
            // The replacement is a complete new Input element whose Name and ParameterReference
            // both take the new name, so any other attributes or children of the old element are
            // lost.
            IXidMLNode replacementNode = new XidMLElement(inputElementXMLString);
            // Replace the part of the XidML representing this parameter reference's old name with the
            // new name
            IXidMLNode inputNode = GetInputNodeUsingParameterName(name);
            if (inputNode != null)
            {
                inputNode.ReplaceSelf(replacementNode);
            }
            else
            {
                // Create a node representing the replacement part of the XidML
                string outputElementXMLString = GetXMLForOutputElement(parameterReference.Name);
                IXidMLNode outputReplacementNode = new XidMLElement(outputElementXMLString);
                IXidMLNode outputNode = GetOutputNodeUsingParameterName(name);
                // Replace the part of the XidML representing this parameter reference's old name with the
                // new name
                if (outputNode != null)
                {
                    outputNode.ReplaceSelf(outputReplacementNode);
                }
                else
                {
                    // Reached only when the old name is found under neither Input nor Output.
                    throw new XidMLProcessingException();
                }
            }
            Update();
        }

        /// <summary>
        /// These limit methods return null, meaning no limit, until a subclass overrides them.
        /// </summary>
        protected virtual int? GetMaximumNumberOfOutputParameters()
        {
            return null;
        }

        protected virtual int? GetMinimumNumberOfInputParameters()
        {
            return null;
        }

        protected virtual int? GetMaximumNumberOfInputParameters()
        {
            return null;
        }

        protected virtual int? GetMinimumNumberOfOutputParameters()
        {
            return null;
        }


        protected IXidMLNode GetInputParameterReferenceNodeUsingParameterName(string parameterName)
        {
            return GetRootXidMLNode().SelectSingleNode(string.Format("./Input/ParameterReference[.='{0}']", parameterName));
        }

        protected IXidMLNode GetInputNodeUsingParameterName(string parameterName)
        {
            // Selects the enclosing Input element, which is what add and remove operate on. The
            // method above it selects the ParameterReference child instead.
            return GetRootXidMLNode().SelectSingleNode(string.Format("./Input[ParameterReference[.='{0}']]", parameterName));
        }

        protected IXidMLNode GetOutputParameterReferenceNodeUsingParameterName(string parameterName)
        {
            return GetRootXidMLNode().SelectSingleNode(string.Format("./Output/ParameterReference[.='{0}']", parameterName));
        }

        protected IXidMLNode GetOutputNodeUsingParameterName(string parameterName)
        {
            return GetRootXidMLNode().SelectSingleNode(string.Format("./Output[ParameterReference[.='{0}']]", parameterName));
        }

        protected string GetXMLForInputElement(string parameterName)
        {
            // The same name is written to both the Name attribute and the ParameterReference text.
            // Clone and the argument lookups rely on Name, while the parameter lookups rely on the
            // reference text.
            return string.Format("<Input Name='{0}'><ParameterReference>{0}</ParameterReference></Input>", parameterName);
        }

        protected string GetXMLForOutputElement(string parameterName)
        {
            return string.Format("<Output Name='{0}'><ParameterReference>{0}</ParameterReference></Output>", parameterName);
        }
    }
}
