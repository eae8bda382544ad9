using System;
using System.Linq;
using IXVIVEL.XML;
using IXVIVEL.XidML.Instrumentation;
using System.Xml.XPath;
using IXVIVEL.XidML.Parameters;
using System.Xml;
using System.Xml.Schema;
using IXVIVEL.Common.DataTypes.XidML;
using IXVIVEL.Common.DataTypes;
using System.Globalization;
using IXVIVEL.XidML.SchemaDefaults;
using IXVIVEL.Localization;

namespace IXVIVEL.XidML
{
    internal class Parameter : FtiComponent, IParameter
    {

        #region Constructors

        internal Parameter(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(version)
		{
            // The default descriptor XML is loaded before the mode-aware values are created,
            // because they bind to the root node that this XML produces.
            string xml = XidMLObject.mXidMLDescriptor.GetParameterDescriptor().GetDescriptor().GetDefaultXML();
			InitialiseWithXML(xml);
            InitialiseModeAwareProperties();
		}

        internal Parameter(string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(xml, version)
		{
            InitialiseModeAwareProperties();
		}

		internal Parameter(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) 
            : base(rootElementName, componentName, version)
		{
            InitialiseModeAwareProperties();
		}

		internal Parameter(XPathNavigator rootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base (rootNavigator, version)
		{
            InitialiseModeAwareProperties();
		}

        internal Parameter(IXidMLNode rootNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0): base (rootNode, version)
        {
            InitialiseModeAwareProperties();
        }

        private void InitialiseModeAwareProperties()
        {
            // An unparsable stored value, such as a variable expression, becomes null rather than
            // throwing.
            RangeMaximumValue = new ParameterModeAwareValue<double?>(mRootXidMLNode, "RangeMaximum", Convert, LocalNumConverters.GetInvariantString);
            RangeMinimumValue = new ParameterModeAwareValue<double?>(mRootXidMLNode, "RangeMinimum", Convert, LocalNumConverters.GetInvariantString);

            // Every mode add, clear, remove or update raises Update, so observers see mode edits
            // in the same way as ordinary element edits.
            SubscribeToModeUpdates(RangeMaximumValue);
            SubscribeToModeUpdates(RangeMinimumValue);
        }

        private void SubscribeToModeUpdates(IModeAwareValue<double?> modes)
        {
            modes.ModeAdded += (m) => Update();
            modes.ModeCleared += () => Update();
            modes.ModeRemoved += (m) => Update();
            modes.ModeUpdated += (m) => Update();
        }

        private double? Convert(string value)
        {
            if (LocalNumConverters.TryGetDoubleFromInvariantString(value, out double converted))
            {
                return converted;
            }

            return null;
        }
        #endregion
        #region Parameter Overrides
        public override void StoreRootNode (XmlNode rootNode)
        {
            // The base call can replace the root node. The mode-aware range values hold their own
            // parent node, so they must be re-pointed at the new root or they would keep editing
            // the old tree.
            base.StoreRootNode(rootNode);

            // need to update the mode aware parameters as well.
            if (RangeMaximumValue != null)
            {
                (RangeMaximumValue as ParameterModeAwareValue<double?>).ResetParent(mRootXidMLNode);
            }
            if (RangeMinimumValue != null)
            {
                (RangeMinimumValue as ParameterModeAwareValue<double?>).ResetParent(mRootXidMLNode);
            }
        }

        /// <summary>
        /// Always reports true, and the setter ignores assignments.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // If no Enabled attribute was supplied in the XidML it defaults to true.
                return true;
            }
            set
            {
                // This attribute is not supported (read-only);
            }
        }
        #endregion

        #region IParameter Implementation
		#region Parameter Properties

        /// <summary>
        /// A reference to a ParameterUnit that defines the units, scale, offset and description of the raw parameter value.
        /// Example: "Degree" or "Counts"
        /// Note: The Parameter Unit is optional in the XidML so  if you are using it ensure that You check HasValueParameterUnitReference == true.
        /// </summary>
        public bool HasValueParameterUnitReference
        {
            get
            {
                return GetHasParameterUnitReference();
            }
        }

        /// <summary>
        /// The (string) name of the ParameterUnit object which is referenced from this parameter
        /// Example: "Degree".
        /// </summary>
        public string ParameterUnitReference
        {
            get
            {
                return GetParameterUnitReference();
            }
            set
            {
                SetParameterUnitReference(value);
            }
        }
        /// <summary>
        /// Returns the Parameter Unit that is COVERED to by the string Parameter Unit References of this parameter.
        /// If such Parameter Unit doesn't exist or the ParameterUnit Reference isn't set returns null.
        /// Note: The Parameter Unit is optional in the XidML so it is possible to have a null value returned by this 
        /// method therefore code calling this method needs to be ready for a null value return.
        /// </summary>
		public IParameterUnit ParameterUnit
		{
			get
			{
				return this.GetParameterUnit();
			}
		}

        /// <summary>
        /// Returns the Engineering Unit of this Parameter (the unit property of the Parameter Unit
        /// that is pointed to by the string the Parameter Unit refence).
        /// If such a Parameter Unit doesn't exist or the Reference isnt' set then return the Base
        /// Unit attribute of this Parameter.
        /// </summary>
		public string EngineeringUnit
		{
			get
			{
				return this.GetUnit();
			}
		}

        /// <summary>
        /// The Orientation of the Parameter. 
        /// Can be set to Positive, Negative or Either.
        /// </summary>
        public ParameterDirection? Orientation
        {
            get
            {
                return GetOrientation();
            }
            set
            {
                SetOrientation(value);
            }
        }

        /// <summary>
        /// Determines whether the Orientation property has been set or not.
        /// </summary>
        public bool HasValueOrientation
        {
            get
            {
                return this.OrientationExists();
            }
        }
		

        /// <summary>
        /// The number of physical bits used to store the parameter..
        /// Note: 32 is the default value and is optional in the XidML so if SizeInBitsAsString isn't set in the XidML
        /// and you still want to use this property you must first check HasValueSizeInBits is true.
        /// </summary>
        /// <seealso cref="SizeInBitsAsString"/>
        public int? SizeInBits
        {
            get
            {
                return GetSizeInBits();
            }
            set
            {
                SetSizeInBits(value);
            }
        }
        /// <summary>
        /// Returns the SizeInBits of the parameter as a string representation of the number without remapping to C#. 
        /// The XidML SizeIn bits attribute allows user to specify the SizeInBits as a constant or a variable 
        /// this function returns the un-converted version of the variable.
        /// e.g. [$xtce:CustomBitRateSat_SpFrequency$]
        /// Note: 32 is the default value and is optional in the XidML so if SizeInBitsAsString isn't set in the XidML
        /// and you still want to use this property you must first check HasValueSizeInBits is true.
        /// </summary>
        /// <seealso cref="SizeInBits"/>
        public string SizeInBitsAsString
        {
            get
            {
                return GetSizeInBitsAsString();
            }
            set
            {
                SetSizeInBitsAsString(value);
            }
        }
        
        /// <summary>
        /// Reports whether the SizeInBits property has been set to a value or not
        /// </summary>
        /// <seealso cref="SizeInBits"/>
        public bool HasValueSizeInBits
        {
            get
            {
                return this.SizeInBitsExists();
            }
        }

        /// <summary>
        /// The linear scale factor to be applied to raw value of the parameter.
        /// EU Value = Offset + Scale*raw value.
        /// Optional attribute actually locates on the parameterUnit so the value will be garnered from the parameterUnit if it exists.
		/// Please ensure you check that the Parameter HasValueParameterUnitReference == true before using this property.
        /// </summary>
        public double Scale
        {
            get
            {
                return this.GetScale();
            }
        }
        /// <summary>
        /// Returns the Scale of the parameter as a string representation of the number without remapping to C#.
        /// The XidML Scale attribute allows user to specify the Scale as a constant or a variable
        /// this function returns the un-converted version of the variable.
		/// e.g. 0.01, [$SCALE]
		/// Optional attribute actually locates on the parameterUnit so the value will be garnered from the parameterUnit if it exists.
		/// Please ensure you check that the Parameter HasValueParameterUnitReference == true before using this property.
        /// </summary>
        public string ScaleAsString
        {
            get
            {
                return GetScaleAsString();
            }
        }

        /// <summary>
        /// The linear offset value to be applied to the raw value of the Parameter.
        /// EU Value = Offset + Scale*raw value.
        /// Optional attribute actually locates on the parameterUnit so the value will be garnered from the parameterUnit if it exists.
		/// Please ensure you check that the Parameter HasValueParameterUnitReference == true before using this property.
        /// </summary>
        public double Offset
        {
            get
            {
                return this.GetOffset();
            }
        }
        /// <summary>
        /// Returns the Offset of the parameter as a string representation of the number without remapping to C#.
        /// The XidML Offset attribute allows user to specify the Offset as a constant or a variable
        /// this function returns the un-converted version of the variable.
        /// e.g. 0, [$SCALE_OFFSET]
        /// Optional attribute actually locates on the parameterUnit so the value will be garnered from the parameterUnit if it exists.
        /// Please ensure you check that the Parameter HasValueParameterUnitReference == true before using this property.
        /// </summary>
        public string OffsetAsString
        {
            get
            {
                return this.GetOffsetAsString();
            }
        }

        /// <summary>
        /// Reports whether the Offset property has been set to a value or not
        /// </summary>
        /// <seealso cref="Offset"/>
        public bool HasValueOffset
        {
            get
            {
                return this.OffsetExists();
            }
        }

        /// <summary>
        /// DEPRECATED: use EngineeringUnit attribute to get the parameter unit rather than accessing the Base Unit
        /// Base Unit defines the Engineering Unit to which a raw parameter value is referenced,
        /// Applying the linear conversion given by the Scale and Offset values.
        /// EU Value = Offset + Scale*raw value
        /// Has script equivalents in XTCE and the CCSDS MDB
        /// Example Degree, Counts.
        /// Note: Although the Base Unit is optional in the XidML, there is a default value of NONE if you try and get it without
        /// first setting it.
        /// </summary>
        public Unit BaseUnit
        {
            get
            {
                return GetBaseUnit();
            }
            set
            {
                SetBaseUnit(value);
            }
        }
		/// <summary>
		/// Returns the Base Unit of the parameter as a string representation of the number without remapping to C#.
		/// The XidML Base Unit attribute allows user to specify the Base Unit as a constant or a variable
		/// this function returns the un-converted version of the variable.
        /// Example Degree, Counts.
		/// </summary>
        public string BaseUnitAsString
        {
            get
            {
                return this.GetBaseUnitAsString();
            }
        }
        /// <summary>
        /// Returns whether the Base Unit attribute has been set or not.
        /// </summary>
        public bool HasValueBaseUnit
        {
            get
            {
                return BaseUnitExists();
            }
        }

        /// <summary>
        /// Maximum value of the parameter. Corresponds with raw binary values.
        /// </summary>
        public double? RangeMaximum
        {
            get
            {
               return GetRangeMaximum();
            }
            set
            {
                SetRangeMaximum(value);
            }
        }

        protected bool IsMethodIsSupportedInThisVersion(SupportedXidMLVersions xidMLVersion)
        {
            // V3_0_0 and V3_0_1 are treated as unsupported, and every other version is
            // treated as supported.
            if ((xidMLVersion == SupportedXidMLVersions.V3_0_0) || (xidMLVersion == SupportedXidMLVersions.V3_0_1))
                return false;
            return true;
        }


		/// <summary>
		/// Returns the Maximum value of the parameter as a string representation of the number without remapping to C#.
		/// The XidML Maximum attribute allows user to specify the Maximum as a constant or a variable
		/// this function returns the un-converted version of the variable.
        /// The number is a standard double.
		/// </summary>
        public string RangeMaximumAsString
        {
            get
            {
                return GetRangeMaximumAsString();
            }
            set
            {
                SetRangeMaximumAsString(value);
            }
        }

        /// <summary>
        /// Returns whether the Range attribute has been set or not.
        /// </summary>
        public bool HasValueRangeMaximum
        {
            get
            {
                return RangeMaximumExists();
            }
        }

        /// <summary>
        /// Minimum value of the Parameter. Corresponds with raw binary values.
        /// </summary>
        public double? RangeMinimum
        {
            get
            {
                return GetRangeMinimum();
            }
            set
            {
                SetRangeMinimum(value);
            }
        }

        public double? GetRangeMinimum()
        {
            // This never returns null despite the nullable type. An absent element or a
            // non-numeric expression such as a variable both give NaN, so callers must test with
            // double.IsNaN.
            string strg = this.GetRangeMinimumAsString();
            // return a NaN if someone has put a variable in the RangeMinimum rather than a constant.
            // Throw Not a Number, not a FormatException as this is in the API spec and better defined.
            if (LocalNumConverters.TryGetDoubleFromInvariantString(strg, out double result))
            {
                return result;
            }
            // Return Not A Number if the property hasn't been set yet
            return Double.NaN;
        }

        /// <summary>
        /// Returns whether the Minimum attribute has been set or not.
        /// </summary>
        public bool HasValueRangeMinimum
        {
            get
            {
                return RangeMinimumExists();
            }
        }

        /// <summary>
        /// Returns the Minimum value of the parameter as a string representation of the number without remapping to C#.
        /// The XidML Minimum attribute allows user to specify the Minimum as a constant or a variable
        /// this function returns the un-converted version of the variable.
        ///	The number is a standard double.
        /// </summary>
        public string RangeMinimumAsString
        {
            get 
            { 
                return GetRangeMinimumAsString(); 
            }
            set 
            { 
                SetRangeMinimumAsString(value); 
            }
        }

        /// <summary>
        /// The data format of the Parameter.
        /// This can be
        /// Unsigned integer
        /// Signed integer
        /// Floating point
        /// Ascii
        /// </summary>
        public DataFormat? DataFormat
        {
            get
            {
                return GetDataFormat();
            }
            set
            {
                SetDataFormat(value);
            }

        }
        /// <summary>
        /// Gets the value of the DataFormat attribute as a string without
        /// remapping it to C#. The XidML format attribute allows user 
        /// to specify the format as a constant or a variable this function 
        /// returns the un-converted version of the variable.
        /// e.g. Signed Int, [$DATA_FORMAT]
        /// The following values are valid in an XidML file
        ///  Unsigned Int
        ///  Signed Int
        ///  Float
        /// </summary>
        public string DataFormatAsString
        {
            get
            {
                return GetDataFormatAsString();
            }
            set
            {
                SetDataFormatAsString(value);
            }
        }

        /// <summary>
        /// Returns a boolean value denoting whether the format attribute has been set or not.
        /// Because this attribute is optional you need to check if ou want to use it.
        /// </summary>
        public bool HasValueDataFormat
        {
            get
            {
                return DataFormatValueExists();
            }
        }

        /// <summary>
        /// Short label associated with the Parameter
        /// </summary>
        public string ShortLabel
        {
            get
            {
                string retVal;
                GetShortLabel(out retVal);
                return retVal;
            }
            set
            {
                SetShortLabel(value);
            }
        }
        
        /// <summary>
        /// Returns a boolean value denoting whether the shortLabel attribute has been set or not.
        /// Because this attribute is optional you need to check if ou want to use it.
        /// </summary>
        public bool HasValueShortLabel
        {
            get
            {
                return ShortLabelValueExists();
            }
        }

		/// <summary>
		/// Removes the Short Label if it exists.
		/// </summary>
		public void RemoveShortLabel()
		{
            IXidMLNode shortLabelNode = GetRootXidMLNode().SelectSingleNode("./ShortLabel");

			if (shortLabelNode != null)
			{
				shortLabelNode.DeleteSelf();
			    Update();
			}
		}

        /// <summary>
        /// Long label associated with the Parameter
        /// </summary>
        public string LongLabel
        {
            get 
            { 
                return this.GetLongLabel(); 
            }
            set 
            { 
                SetLongLabel(value); 
            }
        }

        /// <summary>
        /// Returns a boolean value denoting whether the longLabel attribute has been set or not.
        /// Because this attribute is optional you need to check if ou want to use it.
        /// </summary>
        public bool HasValueLongLabel
        {
            get
            {
                return this.LongLabelValueExists();
            }
        }

		/// <summary>
		/// Removes the Long Label if it exists.
		/// </summary>
		public void RemoveLongLabel()
		{
            IXidMLNode longLabelNode = GetRootXidMLNode().SelectSingleNode("./LongLabel");

			if (longLabelNode != null)
			{
				longLabelNode.DeleteSelf();
			    Update();
			}
		}

        /// <summary>
        /// String field containing a vendor designated string
        /// associated with the Parameter.
        /// </summary>
        public string VendorName
        {
            get
            {
                return GetVendorName();
            }
            set
            {
                this.SetVendorName(value);
            }
        }

        /// <summary>
        /// Returns a boolean value denoting whether the vendor attribute has been set or not.
        /// Because this attribute is optional you need to check if ou want to use it.
        /// </summary>
        public bool HasVendorName
        {
            get
            {
                return this.VendorNameValueExists();
            }
        }

        /// <summary>
        /// Whether a parameter is an input or an output.
        /// </summary>
        public Direction? Direction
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
        /// Returns a boolean value denoting whether the direction attribute has been set or not.
        /// Because this attribute is optional you need to check if ou want to use it.
        /// </summary>
        public bool HasValueDirection
        {
            get
            {
                return this.DirectionValueExists();
            }
        }

        /// <summary>
        /// Optional field, containing the name of an XTCE algorithm which is used to generate the parameter
        /// based on other parameters.
        /// Only the Algorithm Name should be contained in this field the Algorithm should then be consulted for further details.
        /// This is used for the calibration from physical to engineering values.
        /// </summary>
        public string AlgorithmReference
        {
            get
            {
                return this.GetAlgorithmReference();
            }
            set
            {
                this.SetAlgorithmReference(value);
            }
        }

        /// <summary>
        /// Returns a boolean value denoting whether the Algorithm Reference attribute has been set or not.
        /// Because this attribute is optional you need to check if ou want to use it.
        /// </summary>
        public bool HasValueAlgorithmReference
        {
            get
            {
                return this.AlgorithmReferenceExists();
            }
        }

		/// <summary>
		/// Removes the Algorithm Reference if it exists.
		/// </summary>
		public void RemoveAlgorithmReference()
		{
            IXidMLNode algorithmReferenceNode = GetRootXidMLNode().SelectSingleNode("./AlgorithmReference");
			if (algorithmReferenceNode != null)
			{
				algorithmReferenceNode.DeleteSelf();
			    Update();
			}
		}

        /// <summary>
        /// Tells if base unit has set.
        /// Has script equivalents in XTCE and the CCSDS MDB
        /// Example Degree, Counts.
        /// </summary>
        public bool HasValueUnit
        {
            get
            {
                return this.BaseUnitExists();
            }
        }
        #endregion
		#region Parameter Relationships

        /// <summary>
        /// A Collection of DataEnumerations belonging to this Parameter.
        /// </summary>
        public IBitEnumerationCollection Enumerations
        {
            get
            {
                return GetEnumerations();
            }
        }

        /// <summary>
        /// A collection of Parameters which belong to this Parameter, created using the Packet or ParameterType element of the XidML.
        /// </summary>
        public IParameterCollection Parameters
        {
            get
            {
                return GetChildParameters();
            }
        }

        /// <summary>
        /// A collection of sub parameters referenced by this parameter.
        /// </summary>
        public ISubParameterMappingCollection ParameterMappings
        {
            get
            {
                return GetChildParameterMappings();
            }
        }

        /// <summary>
        /// The parent of this Parameter.
        /// </summary>
        public IParameter ParentParameter
        {
            get
            {
                return GetParameterParameter();
            }
        } 
        #endregion

        #region Parameter Methods
		#region ParameterCreatorMethods

		/// <summary>
		/// Creates a new sub parameter and adds it to the Parameter 
		/// and returns a reference to the newly added sub parameter of this parameter. The Sub parameter is set to an empty parameter.
		/// </summary>
		/// <param name="parameterName">The parameter name of the Sub Parameter to be created</param>
		/// <param name="offset">The offset to use in bits</param>
		/// <exception cref="ParameterAlreadyExistsException">Exception raised when the parameter being created already exists within the package</exception>
		public IParameter CreateAddChildParameter(string parameterName, int offset)
		{
			// Null and empty names are both rejected with ArgumentNullException.
			if (string.IsNullOrEmpty(parameterName))
				throw new ArgumentNullException("parameterName");

			if (ChildParameterExists(parameterName))
				throw new ParameterAlreadyExistsException(String.Format(CultureInfo.InvariantCulture, "The parameter '{0}' already exists", parameterName));

            // Content is created on demand, so the first child added to a parameter also creates
            // its Content element.
            IXidMLNode contentNode = GetOrCreateContentNode();

			// Create the XML for all the nodes to be appended 
			string parameterXML = GetParameterXML(parameterName);
			// For example, offset 8 gives "<Location><Offset_Bits>8</Offset_Bits></Location>",
			// wrapped after the parameter XML inside one Mapping element.
			string locationXML = GetMappingLocationXML(offset);
			string mappingXML = GetMappingXML(parameterXML, locationXML);

			// Append the XML to the Root node
            contentNode.AppendXMLTree(mappingXML);
			// Update runs before the lookup, so observers see the new mapping before the child is
			// registered globally.
			Update();

			// The new child is read back through GetChildParameter, so the returned object is a
			// wrapper over the appended node and already carries this parameter as its parent.
			IParameter addedParameter =  GetChildParameter(parameterName);
            AddComponentToGlobalComponentList(addedParameter);
            return addedParameter;
		}
		#endregion 

		/// <summary>
		/// Returns a reference to the sub parameter with the specified name.
		/// </summary>
		/// <exception cref="NonExistentParameterException">Raised when the Parameter with the specified name doesnt exist</exception>
		public IParameter GetChildParameter(string parameterName)
		{
			if (string.IsNullOrEmpty(parameterName))
				throw new ArgumentNullException("parameterName");

            IXidMLNode parameterNode = GetRootNodeOfNamedParameter(parameterName);

            if (parameterNode == null)
            {
                throw new NonExistentParameterException(String.Format(CultureInfo.InvariantCulture, "The parameter '{0}' does not exist", parameterName));
            }

            // Each call builds a new wrapper, so two calls return different objects over the same
            // XML node.
            Parameter subParameter = new Parameter(parameterNode, SupportedXidMLVersions.V3_0_0);

			this.DoSubParameterHousekeeping(subParameter);

			return subParameter;
		}

        public IParameter GetChildParameter_NEW(string parameterName)
        {
			if (string.IsNullOrEmpty(parameterName))
				throw new ArgumentNullException("parameterName");

            IXidMLNode parameterNode = GetRootNodeOfNamedParameter(parameterName);

            if (parameterNode == null)
            {
                throw new NonExistentParameterException(String.Format(CultureInfo.InvariantCulture, "The parameter '{0}' does not exist", parameterName));
            }

            IParameter subParameter = null;

            string childParameterName = parameterNode.GetAttribute("Name").Value;

            // With an owning file, the child is taken from the file's master set. A node that
            // exists locally but is missing from the master set still throws
            // NonExistentParameterException.
            if (ParentXidMLFile != null)
            {
                // Check in Global Master set
                if (ParentXidMLFile.ParameterExists(childParameterName))
                {
                    subParameter = ParentXidMLFile.GetNamedParameter(childParameterName);
                }
                else
                {
                    throw new NonExistentParameterException(String.Format(CultureInfo.InvariantCulture,
                        "The parameter '{0}' does not exist", parameterName));
                }
            }
            else
            {
                // With no owning file, a fresh wrapper is built over the local node, as in
                // GetChildParameter.
                subParameter = new Parameter(parameterNode, SupportedXidMLVersions.V3_0_0);
            }

            this.DoSubParameterHousekeeping(subParameter);

            return subParameter;
        }

		/// <summary>
		/// Removes the specified Parameter from this Parameter
		/// </summary>
		/// <exception cref="NonExistentParameterException">Raised when the Parameter doesnt exist</exception>
        public void RemoveChildParameter(string parameterName)
        {
			if (string.IsNullOrEmpty(parameterName))
				throw new ArgumentNullException("parameterName");

            // The whole Mapping is deleted, so the child's Location goes with it.
            IXidMLNode mappingNode = this.GetRootXidMLNode().SelectSingleNode(String.Format("./Content/Mapping[Parameter/@Name='{0}']", parameterName));

			if (mappingNode != null)
			{
				mappingNode.DeleteSelf();
				this.Update();
			}
			else
			{
				throw new NonExistentParameterException(String.Format(CultureInfo.InvariantCulture, "The parameter '{0}' does not exist", parameterName));
			}
        }

        public bool ChildParameterReferenceExists(string parameterName)
        {
            return null != this.GetRootNodeOfNamedParameterReference(parameterName);
        }

        /// <summary>
        /// A Collection of parameter references. Used to reference a parameter.
        /// </summary>
        public IParameterReferenceCollection ChildParameterReferences
        {
            get
            {
                return GetParameterReferences();
            }
        }

        /// <summary>
        /// Used to add a reference to the sub parameter with the name passed in the subParameterName.
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="offset"></param>
        public void AddChildParameterReference(string parameterName, int offset)
        {
            if (string.IsNullOrEmpty(parameterName))
                throw new ArgumentNullException("parameterName");

            // A name already used by a reference or by a child instance is refused, so one name
            // never maps to both kinds through this method.
            if (GetRootNodeOfNamedParameterReference(parameterName) != null)
                throw new ParameterReferenceAlreadyExistsException(
                    String.Format(CultureInfo.InvariantCulture, "The parameter reference '{0}' already exists", parameterName));
            if (GetRootNodeOfNamedParameter(parameterName) != null)
                throw new ParameterAlreadyExistsException(
                    String.Format(CultureInfo.InvariantCulture, "The parameter reference '{0}' already exists", parameterName));

            IXidMLNode rootNode = this.GetOrCreateContentNode();
                        
            // The reference is stored as element text, which is the form that the lookups by "."
            // match.
            string parameterReferenceXML = String.Format("<ParameterReference>{0}</ParameterReference>", parameterName);
            
            string locationXml = GetMappingLocationXML(offset);

            string refereceMappingXML = GetMappingXML(parameterReferenceXML, locationXml);

            rootNode.AppendXMLTree(refereceMappingXML);

            this.Update();
        }

        /// <summary>
        /// Removes the parameter reference specified if it exists and updates 
        /// the observers for this subject.
        /// It simply removes the Parameter Reference element from the subParameterReferenceXMLDoc.
        /// Exception Thrown:
        /// NonExistentParameterReferenceException thrown if the parameter specified is not referenced in the Parameter.
        /// </summary>
        public void RemoveChildParameterReference(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
                throw new ArgumentNullException("parameterName");
            
            // Removes the enclosing Mapping, including its Location, not just the
            // ParameterReference element.
            IXidMLNode parameterReferenceNode = this.GetRootXidMLNode().SelectSingleNode(String.Format("./Content/Mapping[ParameterReference/.='{0}']", parameterName));

            if (parameterReferenceNode != null)
            {
                parameterReferenceNode.DeleteSelf();
                this.Update();
            }
            else
            {
                throw new NonExistentParameterReferenceException(
                    String.Format(CultureInfo.InvariantCulture,"The parameter '{0}'is not referenced", parameterName));
            }

        }

        /// <summary>
        /// Returns a bool indicating whether the named child parameter instance exists.
        /// </summary>
        /// <param name="parameterName"></param>
        public bool ChildParameterInstanceExists(string parameterName)
        {
            return null != this.GetRootNodeOfNamedParameter(parameterName);
        }

        /// <summary>
		/// Returns all the Parameter Instances associated with this Parameter.
        /// This does not include parameters created by reference. 
        /// If you would like these also then call Parameters.
        /// </summary>
        public IParameterCollection ChildParameterInstances
        {
            get
            {
                return GetChildInstanceParameters();
            }
        }

        #endregion
        #endregion
        #region Parameter Delegates
        internal delegate void BitEnumerationUpdateDelegate(IBitEnumeration bitEnumeration);
        internal delegate void SubParameterMappingUpdateDelegate(ISubParameterMapping subParameterMapping);
        internal Instrument.ParameterUpdateDelegate mParameterUpdateDelegate = null;
        #endregion
        #region FtiComponent Members

		// The following is a non-interface Method
		internal void UpdateChildParameterReferenceDelegate(string name, IParameterReference parameterReference)
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException("name");
			}

			if (parameterReference == null)
			{
				throw new ArgumentNullException("parameterReferecne");
			}

			if (GetRootNodeOfNamedParameterReference(name) == null)
			{
				throw new NonExistentParameterReferenceException(string.Format("Parameter '{0}' does not appear to exist", name));
			}

			// A rename is refused when the new name is already referenced. Keeping the same name
			// skips this check.
			if (name != parameterReference.Name && GetRootNodeOfNamedParameterReference(parameterReference.Name) != null)
			{
				throw new ParameterReferenceAlreadyExistsException(string.Format("Parameter '{0}' already exists", parameterReference.Name));
			}

			// 1. Get the node in the reference
			IXidMLNode referenceNode = ((IXVIVEL.XidML.Parameters.ParameterReference)parameterReference).GetRootXidMLNode();

			// 2. Splice this node into the current node
			string XPathExp = string.Format("./Content/Mapping/ParameterReference[.=\"{0}\"]", name);
            IXidMLNode parameterRefNode = GetRootXidMLNode().SelectSingleNode(XPathExp);
			if (parameterRefNode!= null)
			{
				// The reference's own node replaces the existing ParameterReference element in
				// place, so its position within the Mapping is kept.
				parameterRefNode.ReplaceSelf(referenceNode);
			}
			else
			{
				// The exception message is the XPath that failed to match.
				throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, XPathExp));
			}
			// 3. Update this parameter
			Update();
		}

        internal override void Update()
        {
            // With no delegate attached, for example on a standalone parameter, Update does
            // nothing.
            if (UpdateDelegate != null)
                UpdateDelegate(this);
        }

        internal Instrument.ParameterUpdateDelegate UpdateDelegate
        {
            get
            {
                return mParameterUpdateDelegate;
            }
            set
            {
                mParameterUpdateDelegate = value;
            }
        }

        /// <summary>
        /// A child's change is passed on as a change to the whole of this parameter.
        /// </summary>
        internal void UpdateSubParameterDelegate(IParameter parameter)
        {
            // Let just update the full parameter since we already have the parameter i.e.
            // there's no need for anything else..
            this.Update();
        }

        internal void UpdateSubParameterMappingDelegate(ISubParameterMapping mapping)
        {
            // Get the one we need to change..
            XPathNavigator masterNavigator = GetXPathNavigator();

            // Suspend the navigation..
            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            // The shared navigator's position is saved here and restored before observers run, so
            // callers that hold the same navigator are not left on the Offset_Bits node.
            helper.SaveState(masterNavigator);

            string parameterNodePath = "./Content/Mapping";

            // A reference is matched by its text content and an instance by its Name attribute,
            // which mirrors how the two kinds of mapping are stored.
            if ( mapping.IsReference)
            {
                parameterNodePath += "/ParameterReference[" + "." + "=" + "\"" + mapping.Parameter.Name + "\"" + "]" ;
            }
            else
            {
                parameterNodePath += "/Parameter[" + "@Name" + "=" + "'"  + mapping.Parameter.Name + "'" + "]";
            }
            XPathNavigator parameterNode = masterNavigator.SelectSingleNode(parameterNodePath);

            if (parameterNode == null)
            {
                throw new ArgumentException(String.Format("{0} is not sub parameter of {1}", mapping.Name, Name));
            }

            XPathNavigator locationOffsetNode = parameterNode.SelectSingleNode("../Location/Offset_Bits");

            if (locationOffsetNode == null)
            {
                throw new ArgumentException("Location/Offset_Bit is absent");
            }
            
            // Just update the offset value..
			locationOffsetNode.SetValue(mapping.Offset.ToString());

            // Reset the navigator and invoke the remaining delegates..
			helper.ResetState(masterNavigator);
            // Only delegates whose target is an IXidMLFile are re-invoked here. Other observers in
            // the chain, such as a parent parameter's UpdateSubParameterDelegate, are not called
            // for an offset change.
            if (UpdateDelegate != null)
            foreach (Delegate delegateInstance in UpdateDelegate.GetInvocationList())
            {
                if (delegateInstance.Target is IXidMLFile)
                {
                    delegateInstance.DynamicInvoke(this);
                }
            }
        }

        internal void UpdateBitEnumerationDelegate(IBitEnumeration bitEnumeration)
        {
        }

		#endregion

        protected void SetLongLabel(string longLabel)
        {
            if (longLabel == null)
                throw new ArgumentNullException("longLabel");

            IXidMLNode root = GetRootXidMLNode();
            IXidMLNode longLabelNode = root.SelectSingleNode("./LongLabel");

			// Has this Revision already got a LongLabel??
			if (longLabelNode != null)
			{
				// yes - so replace it
                longLabelNode.Value = longLabel;
			}
			else
			{
				// No - so we need to add one..

                // construct the original xml (we need this as the child parameter will get
                // stripped anyway.
                string longLabelStr = "<LongLabel>" + System.Security.SecurityElement.Escape(longLabel) + "</LongLabel>";

				//Does it have a short label??
                IXidMLNode shortLabelNode = root.SelectSingleNode("./ShortLabel");

				// The insertion point keeps schema order Documentation, ShortLabel, LongLabel:
				// after ShortLabel if present, else after Documentation, else first.
				if(shortLabelNode != null)
				{
					// yes , so insert long label after short label
                    shortLabelNode.InsertXMLTreeAfter(longLabelStr);
				}
				else
				{
					// No, so insert after documentation if it exists otherwise prepend..
                    IXidMLNode documentationNode = root.SelectSingleNode("./Documentation");

					if (documentationNode != null)
					{
                        documentationNode.InsertXMLTreeAfter(longLabelStr);
					}
					else
					{
                        root.PrependXMLTree(longLabelStr);
					}

				}
			}

            // This notifies through UpdateFileNavigator rather than Update.
            UpdateFileNavigator(this);
        }

		protected bool GetShortLabel(out string shortLabel)
		{
			bool labelExists = false;

            IXidMLNode root = GetRootXidMLNode();

			IXidMLNode shortLabelNode = root.SelectSingleNode("./ShortLabel");
            if (shortLabelNode != null)
			{
				shortLabel = shortLabelNode.Value;
                labelExists = true;
			}
			else
			{
				shortLabel = null;
			}

            return labelExists;
        }

        // NOTE: Short Labels must me set in Schema order
        protected void SetShortLabel(string shortLabel)
        {
            if (shortLabel == null)
                throw new ArgumentNullException("shortLabel");

            IXidMLNode root = GetRootXidMLNode();

            IXidMLNode shortLabelNode = root.SelectSingleNode("./ShortLabel");

            // Is there a short label??
            if (shortLabelNode != null)
            {
				// yes , so replace it..
				shortLabelNode.Value = shortLabel;
            }
            else
            {
				// No, so we need todo more care full things..

				// Does it have a Documentation element??
                IXidMLNode documentationNode = root.SelectSingleNode("./Documentation");
				// ShortLabel goes right after Documentation when present and otherwise becomes the
				// first child, keeping it ahead of LongLabel and Direction.
				if (documentationNode != null)
				{
					// yes - so insert the short label after this element
                    documentationNode.InsertAfter("ShortLabel", System.Security.SecurityElement.Escape(shortLabel));
				}
				else
				{
					// No, simply insert at position 0
                    root.PrependChild("ShortLabel", System.Security.SecurityElement.Escape(shortLabel));
				}
            }

            Update();
        }

        protected string GetLongLabel()
        {
            string longlabel = null;

            IXidMLNode root = GetRootXidMLNode();

            IXidMLNode longLabelNode = root.SelectSingleNode("./LongLabel");
            if (longLabelNode != null)
            {
                longlabel = longLabelNode.Value;
            }
            else
            {
                longlabel = null;
            }

            return longlabel;
        }

        protected bool GetHasParameterUnitReference()
        {
            return GetRootXidMLNode().NodeExists("./ParameterUnitReference");
        }

        protected void SetParameterUnitReference(string value)
        {
            IXidMLNode parameterUnitReferenceNode = this.GetRootXidMLNode().SelectSingleNode("./ParameterUnitReference");

            if (parameterUnitReferenceNode != null)
            {
                // A null value deletes an existing reference. A null value when no reference
                // exists changes nothing and raises no Update.
                if (value == null)
                {
                    parameterUnitReferenceNode.DeleteSelf();
                }
                else
                {
                    parameterUnitReferenceNode.Value = value;
                }
				Update();
            }
            else if (value != null)
            {
                // A new reference goes straight after Documentation when that element exists, and
                // first otherwise.
                IXidMLNode documentationLabelNode = this.GetRootXidMLNode().SelectSingleNode("./Documentation");

				if (documentationLabelNode != null)
				{
                    documentationLabelNode.InsertAfter("ParameterUnitReference", value);
				}
				else
				{
                    this.GetRootXidMLNode().PrependChild("ParameterUnitReference", value);
				}
                this.Update();
            }

        }

        protected string GetParameterUnitReference()
        {
            string parameterUnitRef = null;

            IXidMLNode xidmlNode= this.GetRootXidMLNode().SelectSingleNode("./ParameterUnitReference");

            if (xidmlNode != null)
            {
                parameterUnitRef = xidmlNode.Value;
            }

            return parameterUnitRef;
        }

        protected string GetUnit()
        {
            IParameterUnit parameterUnit = GetParameterUnit();

            // The base unit is always read, even when a ParameterUnit is found. The
            // ParameterUnit's name then replaces it, so the base-unit string is only the fallback.
            string retVal = ParameterBaseUnitsHelper.ConvertParameterUnitValueToAString(BaseUnit);

            if (parameterUnit != null)
            {
                retVal = parameterUnit.Name;
            }

            return retVal;
        }

        protected IParameterUnit GetParameterUnit()
        {
            IParameterUnit parameterUnit = null;

            IXidMLNode xidMLParameterunitReference = GetRootXidMLNode().SelectSingleNode("./ParameterUnitReference");

            if (xidMLParameterunitReference != null)
            {
                string parameterUnitReference = xidMLParameterunitReference.Value;

                // A reference resolves only when it is non-empty, the parameter belongs to a file,
                // and that file defines the unit. In every other case the result is null.
                if (!string.IsNullOrEmpty(parameterUnitReference) && ParentXidMLFile != null && ParentXidMLFile.ParameterUnitExists(parameterUnitReference))
                {
                    parameterUnit = ParentXidMLFile.GetNamedParameterUnit(parameterUnitReference);
                }
            }
            return parameterUnit;
        }

        protected bool BaseUnitExists()
        {
            return GetRootXidMLNode().NodeExists("./BaseUnit");
        }

        protected void SetBaseUnit(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            IXidMLNode root = GetRootXidMLNode();

            // Locate the node
            IXidMLNode baseUnitNode = root.SelectSingleNode("./BaseUnit");

            // does it exist?
            if (baseUnitNode != null)
            {
                // yes - so just update it..
                baseUnitNode.Value = value;
            }
            else
            {
                // Construct the XML
                string baseUnitStr = "<Unit>" + value + "</Unit>";

                // No, so append the node to the Parameter element waiting for inserting it in the right place!!
                root.AppendXMLTree(baseUnitStr);
            }
            // we dont want to update the parent file navigator as all we're doing is changing the value of the node, not a copy of it
            // since the parameter the user is editing is a reference - so we dont need to propogate upwards
            Update();
        }

        protected void SetOrientation(ParameterDirection? value)
        {
            // A null value removes the Orientation attribute, and Update is raised only if the
            // attribute was there.
            if (value == null)
            {
                RemoveOrientation();
            }
            else
            {
                IXidMLNode xidmlParameterNode = GetRootXidMLNode();

                string orientation = value == null ? null : ParameterDirectionHelper.ConvertParameterDirectionValueToAString((ParameterDirection)value);

                // Get the node that has the Orientation set on it.
                IXidMLNode directionNode = xidmlParameterNode.SelectSingleNode("./@Orientation");

                // Does it exist??
                if (directionNode != null)
                {
                    // yes - so just update it..
                    directionNode.Value = orientation;
                }
                else
                {
                    // No, so add it..
                    xidmlParameterNode.AddAttribute("Orientation", orientation);
                }

                Update();
            }
        }

        protected ParameterDirection GetOrientation()
        {
            // An absent attribute yields the schema default, so the result is never null.
            ParameterDirection retVal = ParameterSchemaDefaults.Orientation;

            IXidMLNode directionNode = GetRootXidMLNode().SelectSingleNode("./@Orientation");

            if (directionNode != null)
            {
                retVal = ParameterDirectionHelper.ConvertParameterDirectionStringValueToEnumeratedValue(directionNode.Value);
            }

            return retVal;
        }

        protected void RemoveOrientation()
        {
            IXidMLNode directionNode = this.GetRootXidMLNode().SelectSingleNode("./@Orientation");

            if (directionNode != null)
            {
                directionNode.DeleteSelf();
                Update();
            }
        }

        protected bool OrientationExists()
        {
            return GetRootXidMLNode().NodeExists("./@Orientation");
        }

        protected int GetSizeInBits()
        {
            string sizeInBitsStr = GetSizeInBitsAsString();
            // Int32.Parse throws FormatException when SizeInBits holds a variable expression.
            // Callers wanting the raw text use SizeInBitsAsString.
            return Int32.Parse(sizeInBitsStr);
        }

        protected string GetSizeInBitsAsString()
        {
            // The schema default is returned when the element is absent, so a present value cannot
            // be told from the default without SizeInBitsExists.
            string retVal = LocalNumConverters.GetInvariantString(ParameterSchemaDefaults.SizeInBits);
            IXidMLNode sizeNode = GetRootXidMLNode().SelectSingleNode("./SizeInBits");
            if (sizeNode != null)
            {
                retVal = sizeNode.Value;
            }
            return retVal;
        }

        protected void SetSizeInBits(int? sizeInBits)
        {
            SetSizeInBitsAsString(LocalNumConverters.GetInvariantString(sizeInBits));
        }

        protected void SetSizeInBitsAsString(string sizeInBits)
        {
            // If it's null or empty remove it if it exists...
            if (string.IsNullOrEmpty(sizeInBits))
            {
                RemoveSizeInBits();
            }
            else
            {
                IXidMLNode rootNode = GetRootXidMLNode();

                IXidMLNode sizeInBitsNode = rootNode.SelectSingleNode("./SizeInBits");

                if (sizeInBitsNode != null)
                {
                    sizeInBitsNode.Value = sizeInBits;
                }
                else
                {
                    string sizeInBitsStrg = "<SizeInBits>" + sizeInBits + "</SizeInBits>";
                    rootNode.AppendXMLTree(sizeInBitsStrg);
                }
                this.Update();

            }
        }

        protected bool SizeInBitsExists()
        {
            return GetRootXidMLNode().NodeExists("./SizeInBits");
        }

        protected void RemoveSizeInBits()
        {
            IXidMLNode sizeInBitsNode = this.GetRootXidMLNode().SelectSingleNode("./SizeInBits");

            if (sizeInBitsNode != null)
            {
                sizeInBitsNode.DeleteSelf();
                this.Update();
            }
        }

        private bool DataFormatValueExists()
        {
            return GetRootXidMLNode().NodeExists("./DataFormat");
        }

        protected  DataFormat GetDataFormat()
        {
            return DataFormatHelper.ConvertDataFormatStringValueToEnumeratedValue(GetDataFormatAsString());
        }

        protected  string GetDataFormatAsString()
        {
            // An absent DataFormat element yields the schema default in string form.
            string retVal = DataFormatHelper.ConvertDataFormatValueToAString(ParameterSchemaDefaults.DataFormat);

            IXidMLNode formatNode = GetRootXidMLNode().SelectSingleNode("./DataFormat");

            // If the DataFormat exists in the XidML return it.
            if (formatNode != null)
            {
                retVal = formatNode.Value;
            }

            return retVal;
        }

        protected void SetDataFormat(DataFormat? dataFormat)
        {

             SetDataFormatAsString(DataFormatHelper.ConvertDataFormatValueToAString(dataFormat));
        }

        protected void SetDataFormatAsString(string dataFormat)
        {
            // A null or empty format removes the element instead of storing empty text.
            if (String.IsNullOrEmpty(dataFormat))
            {
                RemoveDataFormat();
            }
            else
            {
                IXidMLNode root = GetRootXidMLNode();

                IXidMLNode dataFormatNode = root.SelectSingleNode("./DataFormat");

                if (dataFormatNode != null)
                {
                    dataFormatNode.Value= dataFormat;
                }
                else
                {
                    string dataFormatStrg = "<DataFormat>" + dataFormat + "</DataFormat>";
                    root.AppendXMLTree(dataFormatStrg);
                }
                Update();

            }
        }

        protected void RemoveDataFormat()
        {
            IXidMLNode dataFormatNode = this.GetRootXidMLNode().SelectSingleNode("./DataFormat");

            if (dataFormatNode != null)
            {
                dataFormatNode.DeleteSelf();
                Update();
            }
        }

        /// <summary>
        /// Returns the Maximum value of the parameter as a double.
        /// This function does not allow the use of XML remapping
        /// </summary>
        public double? GetRangeMaximum()
        {
            // Returns NaN, never null, when the maximum is absent or not a plain invariant-culture
            // number.
            string strg = this.GetRangeMaximumAsString();
            // return a NaN if someone has put a variable in the RangeMaximum rather than a constant.
            // Throw Not a Number, not a FormatException as this is in the API spec and better defined.
            if (LocalNumConverters.TryGetDoubleFromInvariantString(strg, out double result))
            {
                return result;
            }

            // Return Not A Number if the property hasn't been set yet
            return Double.NaN;

        } 

        public string GetRangeMaximumAsString()
        {
            // For XidML version Three the value comes from the mode-aware default value and the
            // RangeMaximum element is not read. Other versions read the element and return an
            // empty string when it is absent.
            if (this.XidMLVersion == SupportedXidMLVersions.V3_1_0)
            {
                return LocalNumConverters.GetInvariantString(RangeMaximumValue.DefaultValue);
            }
            else
            {
                IXidMLNode node = GetRangeMaximumNode();
                return node != null ? GetRangeMaximumNode().Value : string.Empty;
            }
        }

        protected void SetRangeMaximum(double? maximum)
        {
            // Version Three writes through the mode-aware value, which raises Update through its
            // ModeUpdated subscription. Other versions edit the element directly.
            if (this.XidMLVersion == SupportedXidMLVersions.V3_1_0)
            {
                RangeMaximumValue.DefaultValue = maximum;
            }
            else
            {
                if (maximum != null)
                {
                    this.SetRangeMaximumAsString(LocalNumConverters.GetInvariantString(maximum));
                }
                else
                {
                    this.SetRangeMaximumAsString(null);
                }
            }
        }

        protected void SetRangeMaximumAsString(string maximum)
        {
            // A null or empty maximum removes the element instead of writing an empty one.
            if (String.IsNullOrEmpty(maximum))
            {
                this.RemoveRangeMaximum();
            }
            else
            {
                IXidMLNode root = GetRootXidMLNode();

                IXidMLNode maximumNode = root.SelectSingleNode("./RangeMaximum");

                if (maximumNode != null)
                {
                    maximumNode.Value = maximum;
                }
                else
                {
                    string maxStr = "<RangeMaximum>" + maximum + "</RangeMaximum>";
                    // A new RangeMaximum is appended at the end of the parameter element, so its
                    // position follows whatever children already exist.
                    root.AppendXMLTree(maxStr);
                }
                Update();

            }
        }

        /// <summary>
        /// An empty mode targets the top-level RangeMaximum. A mode ID targets the RangeMaximum
        /// inside that Mode.
        /// </summary>
        protected void RemoveRangeMaximum(string mode = "")
        {
            string path = "./RangeMaximum";
            // The mode ID is placed inside single quotes in the XPath.
            if (!string.IsNullOrEmpty(mode))
            {
                path = string.Format("./Modes/Mode[@ID='{0}']/RangeMaximum", mode);
            }
            IXidMLNode maximumNode = this.GetRootXidMLNode().SelectSingleNode(path);

            if (maximumNode != null)
            {
                maximumNode.DeleteSelf();
                Update();
            }
        }

        public string GetRangeMinimumAsString()
        {
            // Same version split as GetRangeMaximumAsString: Three reads the mode-aware default,
            // and other versions read the RangeMinimum element or return an empty string.
            if (this.XidMLVersion == SupportedXidMLVersions.V3_1_0)
            {
                return LocalNumConverters.GetInvariantString(RangeMinimumValue.DefaultValue);
            }
            else
            {
                IXidMLNode node = GetRangeMinimumNode();
                return node != null ? GetRangeMinimumNode().Value : string.Empty;
            }
        }

        protected void SetRangeMinimum(double? minimum)
        {
            // Version Three stores the minimum on the mode-aware value. Other versions write or
            // remove the RangeMinimum element.
            if (this.XidMLVersion == SupportedXidMLVersions.V3_1_0)
            {
                RangeMinimumValue.DefaultValue = minimum;
            }
            else 
            {
                if (minimum != null)
                {
                    this.SetRangeMinimumAsString(LocalNumConverters.GetInvariantString(minimum));
                }
                else
                {
                    this.SetRangeMinimumAsString(null);
                }
            }
        }

        protected void SetRangeMinimumAsString(string minimum)
        {
			if (String.IsNullOrEmpty(minimum))
			{
				this.RemoveRangeMinimum();
			}
			else
			{
				IXidMLNode root = GetRootXidMLNode();

				IXidMLNode minimumNode = root.SelectSingleNode("./RangeMinimum");

				if (minimumNode != null)
				{
					minimumNode.Value = minimum;
				}
				else
				{
					string minStr = "<RangeMinimum>" + minimum + "</RangeMinimum>";
					root.AppendXMLTree(minStr);
				}
                Update();
			}
        }

        /// <summary>
        /// Same rule as RemoveRangeMaximum: an empty mode means the top-level element, and
        /// otherwise the element under Modes/Mode with that ID.
        /// </summary>
        protected void RemoveRangeMinimum(string mode = "")
        {
            string path = "./RangeMinimum";
            if (!string.IsNullOrEmpty(mode))
            {
                path = string.Format("./Modes/Mode[@ID='{0}']/RangeMinimum", mode);
            }
            IXidMLNode minimumNode = this.GetRootXidMLNode().SelectSingleNode(path);

            if (minimumNode != null)
            {
                minimumNode.DeleteSelf();
                Update();
            }
        }

        protected double GetScale()
        {
            // A scale held as a variable string is passed directly to the converter, so GetScale
            // depends on that converter's handling of non-numeric text.
            return LocalNumConverters.GetDoubleFromInvariantString(GetScaleAsString());
        }

        protected string GetScaleAsString()
        {
            string scaleSetting = LocalNumConverters.GetInvariantString(ParameterSchemaDefaults.Scale);

            IParameterUnit paramUnit = GetParameterUnit();

            // A resolvable ParameterUnit takes precedence, and any Scale element on the parameter
            // is then ignored.
            if (paramUnit != null)    // we give priority to the parameter Unit's scale value
            {
                scaleSetting = LocalNumConverters.GetInvariantString(paramUnit.Scale);
            }
            else
            {
                
                IXidMLNode root = GetRootXidMLNode();

                IXidMLNode scaleNode = root.SelectSingleNode("./Scale");
                // A Scale element with empty text falls back to the schema default rather than
                // being returned as an empty string.
                if (scaleNode != null && !String.IsNullOrEmpty(scaleNode.Value))
                {
                    scaleSetting = scaleNode.Value;
                }
            }
            return scaleSetting;
        }

        protected double GetOffset()
        {
            return LocalNumConverters.GetDoubleFromInvariantString(GetOffsetAsString());
        }

        protected string GetOffsetAsString()
        {
            string offsetSetting = LocalNumConverters.GetInvariantString(ParameterSchemaDefaults.Offset);

            IParameterUnit paramUnit = GetParameterUnit();

            // A resolvable ParameterUnit's offset wins over any local Offset element.
            if (paramUnit != null)    // we give priority to the parameter Unit's offset value
            {
                offsetSetting = LocalNumConverters.GetInvariantString(paramUnit.Offset);
            }
            else
            {

                IXidMLNode root = GetRootXidMLNode();

                IXidMLNode offsetNode = root.SelectSingleNode("./Offset");
                // An empty Offset element counts as absent and yields the default.
                if (offsetNode != null && !String.IsNullOrEmpty(offsetNode.Value))
                {
                    offsetSetting = offsetNode.Value;
                }
            }
            return offsetSetting;
        }

        protected void SetOffsetAsString(string offset)
        {
			if (String.IsNullOrEmpty(offset))
			{
				this.RemoveOffset();
			}
			else
			{
                IXidMLNode root = GetRootXidMLNode();

                IXidMLNode offsetNode = root.SelectSingleNode("./Offset");

                if (offsetNode != null)
                {
                    offsetNode.Value = offset;
                }
                else
                {
                    string offsetStr = "<Offset>" + offset + "</Offset>";
                    root.AppendXMLTree(offsetStr);
                }
                Update();
            }
        }

        // NOTE: Offset must be supplied in schema order
        private void RemoveOffset()
        {
            IXidMLNode offsetNode = this.GetRootXidMLNode().SelectSingleNode("./Offset");

            if (offsetNode != null)
            {
                offsetNode.DeleteSelf();
                Update();
            }
        }

        private bool OffsetExists()
        {
            return GetRootXidMLNode().NodeExists("./Offset");
        }

        /// <summary>
        /// Returns BaseUnit as an Enumerated value
        /// </summary>
        protected Unit GetBaseUnit()
        {
            // Set default value...
            Unit retVal = ParameterSchemaDefaults.BaseUnit;

            string baseUnitStr = GetBaseUnitAsString();

            // A null or empty string from GetBaseUnitAsString leaves the schema default, so
            // BaseUnit yields the default even when the element is absent.
            if (!string.IsNullOrEmpty(baseUnitStr))
            {
                retVal = ParameterBaseUnitsHelper.ConvertParameterUnitStringValueToEnumeratedValue(baseUnitStr);
            }

            return retVal;
        }

		/// <summary>
		/// Returns the BaseUnit as a string representation.
		/// This function does not allow the use of XML remapping.
		/// </summary>
        protected string GetBaseUnitAsString()
        {
            // DO NOT USE THE DEFAULT VALUES SPECIFIED:
            // RETURNING THESE POSES PROBLEMS WHEN BAD MDBS ARE PASSED.
            string retVal = null;

            // Returns null when the element is absent. The schema default is applied only by
            // GetBaseUnit.
            IXidMLNode baseUnitNode = GetRootXidMLNode().SelectSingleNode("./BaseUnit");
            if (baseUnitNode != null)
            {
                retVal = baseUnitNode.Value;
            }

            return retVal;
        }

        protected void SetBaseUnit(Unit? baseUnit)
        {
            SetBaseUnitAsString(ParameterBaseUnitsHelper.ConvertParameterUnitValueToAString(baseUnit));
        }

        protected void SetBaseUnitAsString(string baseUnit)
        {
            IXidMLNode root = GetRootXidMLNode();

			// Locate the node
			IXidMLNode baseUnitNode = root.SelectSingleNode("./BaseUnit");

			// does it exist?
			if (baseUnitNode != null)
			{
				// yes - so just update it..
				baseUnitNode.Value = baseUnit;
			}
			else
			{
                // No, so append the node to the Parameter element..
                RootXidMLNode.AppendChild("BaseUnit", baseUnit);
			}
            Update();
        }

        private void RemoveBaseUnit()
        {
            IXidMLNode baseUnitNode = this.GetRootXidMLNode().SelectSingleNode("./BaseUnit");

            if (baseUnitNode != null)
            {
                baseUnitNode.DeleteSelf();
                Update();
            }
        }

        protected bool ShortLabelValueExists()
        {
            return GetRootXidMLNode().NodeExists("./ShortLabel");
        }

        protected bool LongLabelValueExists()
        {
            return GetRootXidMLNode().NodeExists("./LongLabel");
        }

        protected bool DirectionValueExists()
        {
            return GetRootXidMLNode().NodeExists("./Direction");
        }

        protected Direction? GetDirection()
        {
            Direction? retVal = null;
            // Returns null when no Direction element exists. The helper is called only on a
            // present value.
            if (DirectionValueExists())
            {
                retVal = DirectionHelper.ConvertDirectionStringValueToEnumeratedValue(GetDirectionAsString());
            }
            return retVal;
        }
        
        protected string GetDirectionAsString()
        {
            string retVal = "";
            IXidMLNode root = GetRootXidMLNode();

            IXidMLNode directionNode = root.SelectSingleNode("./Direction");

            if (directionNode != null)
            {
                retVal = directionNode.Value;
            }
            return retVal;
        }

        protected void SetDirection(Direction? direction)
        {
             SetDirectionAsString(DirectionHelper.ConvertDirectionValueToAString(direction));
        }

        protected void SetDirectionAsString(string direction)
        {
            if (String.IsNullOrEmpty(direction))
            {
                RemoveDirection();
            }
            else
            {
                string directionStr = "<Direction>" + direction + "</Direction>";

                IXidMLNode root = GetRootXidMLNode();

                IXidMLNode directionNode = root.SelectSingleNode("./Direction");
                
                if (directionNode != null)
                {
                    directionNode.Value = direction;
                }
                else
                {
                    //Does it have a Long label??
                    IXidMLNode longLabelNode = root.SelectSingleNode("./LongLabel");

                    // Direction is placed after the last of LongLabel, ShortLabel or Documentation
                    // that exists, and first when none of them exist.
                    if(longLabelNode != null)
                    {
                        longLabelNode.InsertXMLTreeAfter(directionStr);
                    }
                    else
                    {
                        //Does it have a Short label??
                        IXidMLNode shortLabelNode = root.SelectSingleNode("./ShortLabel");

                        if (shortLabelNode != null)
                        {
                            shortLabelNode.InsertXMLTreeAfter(directionStr);
                        }
                        else
                        {
                            //Does it have a Documentation??
                            IXidMLNode documentationNode = root.SelectSingleNode("./Documentation");
                            if (documentationNode != null)
                            {
                                documentationNode.InsertXMLTreeAfter(directionStr);
                            }
                            else
                            {
                                root.PrependXMLTree(directionStr);
                            }

                        }

                    }
                }  
                    // Like SetLongLabel, this notifies through UpdateFileNavigator rather than
                    // Update.
                    UpdateFileNavigator(this);
            }
        }

        protected void RemoveDirection()
        {
            IXidMLNode directionNode = this.GetRootXidMLNode().SelectSingleNode("./Direction");

            if (directionNode != null)
            {
                directionNode.DeleteSelf();
                this.Update();
            }
        }

        protected void SetVendorName(string value)
        {
            // The VendorName attribute is created empty when missing, so setting the value always
            // finds a node.
            IXidMLNode node = GetVendorNameNode();
            node.Value = value;
            this.Update();
        }

        protected string GetVendorName()
        {
			// If set returns XIDML attribute value otherwise empty string.  
			return GetRootXidMLNode().SelectNodeValue("./@VendorName");
        }

        protected bool VendorNameValueExists()
        {
            return GetRootXidMLNode().AttributeExists("VendorName");
        }

        protected bool AlgorithmReferenceExists()
        {
            return GetRootXidMLNode().NodeExists("./AlgorithmReference");
        }

        protected void SetAlgorithmReference(string value)
        {
            // A null algorithm reference throws. Removal goes through RemoveAlgorithmReference.
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            IXidMLNode root = GetRootXidMLNode();

            IXidMLNode algorithmReferenceNode = root.SelectSingleNode("./AlgorithmReference");

            if (algorithmReferenceNode != null)
            {
                algorithmReferenceNode.Value = value;
            }
            else
            {
                // Construct the XML
                string algoRefStr = "<AlgorithmReference>" + value + "</AlgorithmReference>";
                root.AppendXMLTree(algoRefStr);
            }

            Update();
        }

        protected string GetAlgorithmReference()
        {
            // Returns an empty string, not null, when no AlgorithmReference exists.
            string retVal = "";

            IXidMLNode algorithmReferenceNode = GetRootXidMLNode().SelectSingleNode("./AlgorithmReference");
            if (algorithmReferenceNode != null)
            {
                retVal = algorithmReferenceNode.Value;
            }

            return retVal;
        }


        protected bool RangeMinimumExists()
        {
            return GetRangeMinimumNode() != null;
        }

        protected bool RangeMaximumExists()
        {
            return GetRangeMaximumNode() != null;
        }

		#region Child Parameters
		protected IParameterCollection GetChildParameters()
		{
			ParameterCollection childParameters = new ParameterCollection();

            //Get all the local parameters and add them to the collection
            IParameterCollection parameters = GetChildInstanceParameters();
            // Instances are added first and references second. If a name occurs as both, the
            // outcome depends on ParameterCollection.Add.
            foreach (IParameter parameter in parameters)
            {
                childParameters.Add(parameter.Name, parameter);
            }

            // Get all the parameters that are references and add them to the collection
            IParameterCollection referenceParameters = GetChildReferenceParameters();
            foreach (IParameter refParameter in referenceParameters)
            {
                childParameters.Add(refParameter.Name, refParameter);
            }

            return childParameters;
		}

        private IParameterCollection GetChildInstanceParameters_OLD()
        {
            ParameterCollection childParameters = new ParameterCollection();

            // Get the XPathNavigator for the subparameter..
            XPathNavigator thisNavigator = GetXPathNavigator();

            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(thisNavigator);

            string parameterCollectionPath = "./Content/Mapping/Parameter";

            XPathNodeIterator iterator = thisNavigator.Select(parameterCollectionPath);

            while (iterator.MoveNext())
            {
                Parameter parameter = new Parameter(iterator.Current, SupportedXidMLVersions.V3_0_0);
                DoSubParameterHousekeeping(parameter);
                childParameters.Add(parameter.Name, parameter);
            }

            helper.ResetState(thisNavigator);

            return childParameters;
        }

		// Returns all the child parameters which are created in this parameter, i.e. local
		// child parameters.
		protected IParameterCollection GetChildInstanceParameters()
		{
            ParameterCollection childParameters = null;

            // Get the XPathNavigator for the subparameter..
            XPathNavigator thisNavigator = GetXPathNavigator();

            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(thisNavigator);

            string parameterCollectionPath = "./Content/Mapping/Parameter";

            XPathNodeIterator iterator = thisNavigator.Select(parameterCollectionPath);
            
            // With an owning file, each child is resolved from the file's master set, so the
            // returned object is the file's shared instance rather than a wrapper around this
            // node.
            childParameters = new ParameterCollection(iterator.Count);

            // Is this XidMLFile we reference parameters???
            if (ParentXidMLFile != null)
            {
                while (iterator.MoveNext())
                {
                    string childParameterName = iterator.Current.GetAttribute("Name", iterator.Current.NamespaceURI);
                    // Check in Global Master set
                    if (!string.IsNullOrEmpty(childParameterName) && ParentXidMLFile.ParameterExists(childParameterName))
                    {
                        // Make sure there are no duplicates.
                        if (childParameters.HasItem(childParameterName))
                            throw new ParameterReferenceAlreadyExistsException(
                                String.Format(CultureInfo.InvariantCulture,
                                    "A parameter called '{0}' already exists or is already referenced in the package", childParameterName));
                        IFtiComponent ftiComp = ParentXidMLFile.GetNamedParameter(childParameterName);
                        IParameter parameter = ftiComp as IParameter;
                        DoSubParameterHousekeeping(parameter);
                        childParameters.Add(ftiComp.Name, parameter);
                    }
                }
            }
            else
            {
                // With no owning file, each Parameter node is wrapped directly and built with the
                // Undefined version.
                while (iterator.MoveNext())
                {
                    Parameter parameter = new Parameter(iterator.Current, SupportedXidMLVersions.V3_0_0);
                    DoSubParameterHousekeeping(parameter);
                    childParameters.Add(parameter.Name, parameter);
                }
            }
            // Restores the navigator position saved before the Select, so later navigation on this
            // parameter starts from the root again.
            helper.ResetState(thisNavigator);

            return childParameters;
		}

        private IParameterCollection GetChildReferenceParameters()
        {
            ParameterCollection childParameters = new ParameterCollection();

            // Is this parameter in a package???
            if (ParentXidMLFile != null)
            {
                //Get the XPathNavigator for the XidMLFile this Parameter is in..
                XPathNavigator thisNavigator = GetXPathNavigator();

                XMLNavigatorHelper helper = new XMLNavigatorHelper();
                helper.SaveState(thisNavigator);


                string parameterCollectionPath = "./Content/Mapping/ParameterReference";

                XPathNodeIterator iterator = thisNavigator.Select(parameterCollectionPath);

                while (iterator.MoveNext())
                {
                    string childParameterName = iterator.Current.Value;
                    // A reference whose name is empty or unknown to the file is skipped, so
                    // dangling references never show up in Parameters.
                    if (!string.IsNullOrEmpty(childParameterName) && ParentXidMLFile.ParameterExists(childParameterName))
                    {
                        IFtiComponent ftiComp = ParentXidMLFile.GetNamedParameter(childParameterName);
                        IParameter parameter = ftiComp as IParameter;
                        DoSubParameterHousekeeping(parameter);
                        childParameters.Add(ftiComp.Name, parameter);
                    }
                }
                helper.ResetState(thisNavigator);
            }

            return childParameters;
        }

		// Returns the parent of this sub parameter
        // Note: Where the return value is null, this sub parameter is a top level parameter
		protected IParameter GetParameterParameter()
		{
			IParameter parent = null;

            // Returns null for a top-level parameter, or when the parent component is not an
            // IParameter.
            if (GetParentComponent() != null)
            {
                parent = GetParentComponent() as IParameter;
            }

			return parent;
		}
		#endregion

		#region SubParameter Mappings
		
		// Returns a collection of sub parameter mappings
		protected ISubParameterMappingCollection GetChildParameterMappings()
		{
            SubParameterMappingCollection mappings = new SubParameterMappingCollection();

            // Get the XPathNavigator for the sub parameter..
            XPathNavigator thisNavigator = GetXPathNavigator();

            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(thisNavigator);


            string parameterCollectionPath = "./Content/Mapping";

            XPathNodeIterator iterator = thisNavigator.Select(parameterCollectionPath);

            while (iterator.MoveNext())
            {

                // Each Mapping is wrapped with this parameter as owner, whether it holds a
                // Parameter or a ParameterReference.
                SubParameterMapping mapping = new SubParameterMapping(this, new XidMLNode(iterator.Current));

                DoSubParameterMappingHousekeeping(mapping);

                // Resolve same named mappings so that the collection never holds two mappings with one name.
                if (mappings.Any(x => x.Name == mapping.Name))
                {
                    ISubParameterMapping existingMapping = mappings[mapping.Name];

                    // When a name appears twice, a reference mapping replaces an instance mapping
                    // and an instance never replaces a reference. For example, an instance "A"
                    // followed by a reference "A" leaves just the reference.
                    if (mapping.IsReference && !existingMapping.IsReference)
                    {
                        // Override
                        mappings[mapping.Name] = mapping;
                        continue;
                    }
                    else if (!mapping.IsReference && existingMapping.IsReference)
                    {
                        // The incoming instance is dropped because a reference with this name is
                        // already held.
                        continue;
                    }
                } // if mappings.Any

                // Two mappings of the same kind with one name both reach this Add. What happens
                // then depends on SubParameterMappingCollection.Add.
                mappings.Add(mapping.Name, mapping);

            } // while iterator...

            helper.ResetState(thisNavigator);

            return mappings;
		}

		// Returns whether a sub parameter if it exists
		protected bool ChildParameterExists(string parameterName)
		{
			if (String.IsNullOrEmpty(parameterName))
			{
				// Null and empty names are rejected, the same as in the public child-parameter
				// methods.
				throw new ArgumentNullException();
			}

            IXidMLNode parameterNode = this.GetRootNodeOfNamedParameter(parameterName);

            if (parameterNode != null)
            {
                return true;
            }
            else
            {
                return false;
            }

		}

		#endregion

        #region Parameter References

        /// <summary>
        /// A collection of Parameter Reference objects which represent sub parameters which have been referenced in the XidML
        /// for this parameter
        /// </summary>
        private IParameterReferenceCollection GetParameterReferences()
        {
            // Each reference is wired to UpdateChildParameterReferenceDelegate, so editing one
            // splices it back into this parameter's XML.
            ParameterReferenceCollection parameterRefs = new ParameterReferenceCollection();

            // Get the Node Path for the Parameter References..
            string xidmlPath = "./Content/Mapping/ParameterReference";

            // Get the navigator and suspend the current navigation..
            XPathNavigator navigator = GetXPathNavigator();

            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(navigator);

            // Select the sub parameter references..
            XPathNodeIterator iterator = navigator.Select(xidmlPath);

            while (iterator.MoveNext())
            {
                IParameterReference reference = new IXVIVEL.XidML.Parameters.ParameterReference(iterator.Current);
                this.DoParameterReferenceHousekeeping(reference);
                parameterRefs.Add(reference.Name, reference);
            }
            // Reset the navigation..
            helper.ResetState(navigator);

            return parameterRefs;
        }
        #endregion

        #region PrivateMethods
		private void DoParameterReferenceHousekeeping(IParameterReference parameter)
		{
			// Store the Parent component..
            ((ParameterReference)parameter).StoreParentComponent(this);

			// Point the Parents observer to the child..
            ((ParameterReference)parameter).UpdateDelegate =
                new Instrument.ParameterReferenceUpdateDelegate(UpdateChildParameterReferenceDelegate);
		}

		private static string GetMappingLocationXML(int offset)
		{
			return String.Format("<Location><Offset_Bits>{0}</Offset_Bits></Location>", offset);
		}

		private string GetParameterXML(string parameterName)
		{
			// The default descriptor XML doubles as a format string, with the parameter name
			// substituted at {0}.
			return String.Format(XidMLObject.mXidMLDescriptor.GetParameterDescriptor().GetDescriptor().GetDefaultXML(), parameterName);
		}

		private IXidMLNode GetOrCreateContentNode()
		{
            IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./Content");

			if (node == null)
			{
                node = GetRootXidMLNode().AppendChild("Content");
			}
			return node;
		}

		private static string GetMappingXML(string ParameterXML, string LocationXML)
		{
			return String.Format("<Mapping>{0}{1}</Mapping>", ParameterXML, LocationXML);
		}

        private IBitEnumerationCollection GetEnumerations()
        {
            BitEnumerationCollection enumerationCollection = new BitEnumerationCollection();

            // Get the XPathNavigator for the Parameter..
            XPathNavigator thisNavigator = GetXPathNavigator();

            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            // The navigator position is saved and restored around the iteration so it is left
            // where the caller had it.
            helper.SaveState(thisNavigator);

            string enumCollectionPath = "./Enumerations/Enumeration";

            XPathNodeIterator iterator = thisNavigator.Select(enumCollectionPath);

            while (iterator.MoveNext())
            {
                BitEnumeration enumeration = new BitEnumeration(new XidMLNode(iterator.Current));
                DoBitEnumerationHousekeeping(enumeration);
                enumerationCollection.Add(enumeration);
            }

            helper.ResetState(thisNavigator);

            return enumerationCollection;
        }

        /// <summary>
        /// The cast requires the concrete Parameter type, so IParameter objects from other
        /// implementations throw InvalidCastException here.
        /// </summary>
        private void DoSubParameterHousekeeping(IParameter parameter)
        {
			// Store the Parent component..
			((Parameter)parameter).StoreParentComponent(this);

			// Point the Parents observer to the child..
			((Parameter)parameter).UpdateDelegate =
				new Instrument.ParameterUpdateDelegate(UpdateSubParameterDelegate);
        }

        private void DoSubParameterMappingHousekeeping(ISubParameterMapping mapping)
        {
			// Store the Parent component..
			((SubParameterMapping)mapping).StoreParentComponent(this);

			// Point the Parents observer to the child..
			((SubParameterMapping)mapping).UpdateDelegate =
				new SubParameterMappingUpdateDelegate(UpdateSubParameterMappingDelegate);
        }

        private void DoBitEnumerationHousekeeping(IBitEnumeration bitEnumeration)
        {
			// Store the Parent component..
			((BitEnumeration)bitEnumeration).StoreParentComponent(this);

			// Point the Parents observer to the child..
			((BitEnumeration)bitEnumeration).UpdateDelegate =
				new BitEnumerationUpdateDelegate(UpdateBitEnumerationDelegate);
        }



        private IXidMLNode GetRootNodeOfNamedParameter(string parameterName)
        {
            // The name is placed inside single quotes in the XPath and matched against the Name
            // attribute.
            return GetRootXidMLNode().SelectSingleNode(String.Format("./Content/Mapping/Parameter[@Name='{0}']", parameterName));
        }

        private IXidMLNode GetRootNodeOfNamedParameterReference(string parameterName)
        {
            // References are matched on element text, not on an attribute.
            return GetRootXidMLNode().SelectSingleNode(String.Format("./Content/Mapping/ParameterReference[.='{0}']", parameterName));
        }

        private IXidMLNode GetRangeMaximumNode()
        {
            string path = "./RangeMaximum";
            return GetRootXidMLNode().SelectSingleNode(path);
        }

        /// <summary>
        /// With an empty mode this returns the top-level RangeMaximum node, and with a mode ID it
        /// returns the whole Mode element.
        /// </summary>
        private IXidMLNode GetRangeModeNode(string mode)
        {
            string path = "./RangeMaximum";
            if (!string.IsNullOrEmpty(mode))
            {
                path = string.Format("./Modes/Mode[@ID='{0}']", mode);
            }
            return GetRootXidMLNode().SelectSingleNode(path);
        }

        private IXidMLNode GetRangeMinimumNode()
        {
            string path = "./RangeMinimum";
            return GetRootXidMLNode().SelectSingleNode(path);
        }

        private IXidMLNode GetVendorNameNode()
        {
            IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./@VendorName");

            if (node == null)
            {
                node = GetRootXidMLNode().AddAttribute("VendorName", "");
            }

            return node;
        }

        private IXidMLNode GetModesNode()
        { 
            return GetOrAppendNode("Modes");
        }

        #endregion

        public IModeAwareValue<double?> RangeMaximumValue { get; private set; }
        public IModeAwareValue<double?> RangeMinimumValue { get; private set; }
    }
}
