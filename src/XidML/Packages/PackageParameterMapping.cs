using System;
using System.Linq;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.Common.DataTypes.XidML;
using IXVIVEL.XidML.Builder;
using IXVIVEL.XidML.SchemaDefaults;


namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// Describes the manner in which a parameter is mapped onto a package.
	/// A Package Parameter Mapping represents the mapping of a parameter in its own
	/// unique manner. If it is desired to have the same parameter mapped in multiple
	/// different ways, then multiple package parameter mappings should be created.
	/// </summary>
	internal class PackageParameterMapping : PackageMappingBase, IPackageParameterMapping
	{
		/// <summary>
		/// Parsing constructor.
		/// </summary>
		/// <param name="parentPackage">The parent package for this Package Parameter Mapping</param>
		/// <param name="xml">XML value from which we will build the PPM XidML object model.
		/// This XML should be a complete element that is valid against the applicable
		/// version of the XidML PackageParameterMappings schema.</param>
		/// <param name="version">The version of the XidML. All elements required to be
		/// contained in v2.x of the XidML will be included in the XidML object model.</param>
		internal PackageParameterMapping(IPackage parentPackage, string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base()
		{
			mParentComponent = parentPackage;
			mInterfaceManager = new XidMLInterfaceManager(version);
			InitialiseWithXML(xml);

			// Set once at construction, so it does not change if a ParameterReference node is
			// added or removed later.
			IsReference = GetIsReference();
		}

		/// <summary>
		/// IXidMLNode parsing constructor.
		/// </summary>
		/// <param name="parentPackage">The parent package for this Package Parameter Mapping.</param>
		/// <param name="rootXidMLNode">Node containing a Package Parameter Mapping element that is
		/// valid against the version of the XidML Package Parameter Mappings schema described by <paramref name="version"/></param>
		/// <param name="version">The version of the XidML. All elements required to be
		/// contained in v2.x of the XidML will be included in the XidML object model.</param>
		internal PackageParameterMapping(IPackage parentPackage, IXidMLNode rootXidMLNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base()
		{
			mParentComponent = parentPackage;
			mInterfaceManager = new XidMLInterfaceManager(version);
			// The cast assumes the node is a XidMLNode. Any other implementation gives null here
			// and throws on RootNavigator.
			InitialiseWithNavigator((rootXidMLNode as XidMLNode).RootNavigator);

			IsReference = GetIsReference();
		}

		/// <summary>
		/// Causes the delegate to notify all groupings that a change to the parameter mapping
		/// has occurred so that string resources can be regenerated.
		/// </summary>
		internal void Update()
		{
			if (UpdateDelegate != null)
			{
				UpdateDelegate(this);
			}
		}

		#region Properties
		/// <summary>
		/// Whether the package mapping is a reference or not.  It is only a reference if
		/// it has a valid 'ParameterReference' node.
		/// </summary>
		public bool IsReference { get; } = false;

		public string Name
		{
			get { return GetParameterName(); }
		}

		public IParameter Parameter
		{
			get { return GetParameter(); }
		}

		public int? NumberOfDataBits
		{
			get { return GetNumberOfDataBits(); }
			set { SetNumberOfDataBits(value); }
		}

		public bool HasValueNumberOfDataBits
		{
			get { return GetHasValueNumberOfDataBits(); }
		}

		public MostSignificantBit? MostSignificantBit
		{
			get { return GetMostSignificantBit(); }
			set { SetMostSignificantBit(value); }
		}

		public bool HasValueMostSignificantBit
		{
			get { return GetHasValueMostSignificantBit(); }
		}

		public string FillValue
		{
			get { return GetFillValue(); }
		}

		public bool HasValueFillValue
		{
			get { return GetHasValueFillValue(); }
		}

		public ParityValues? Parity
		{
			get { return GetParity(); }
			set { SetParity(value); }
		}

		public bool HasValueParity
		{
			get { return GetHasValueParity(); }
		}

		public JustificationValues? Justification
		{
			get { return GetJustification(); }
			set { SetJustification(value); }
		}

		public bool HasValueJustification
		{
			get { return GetHasValueJustification(); }
		}

		public string Mask
		{
			get { return GetMask(); }
			set { SetMask(value); }
		}

		public bool HasValueMask
		{
			get { return GetHasValueMask(); }
		}

		public bool? Complement
		{
			get { return GetComplement(); }
			set { SetComplement(value); }
		}

		public bool HasValueComplement
		{
			get { return GetHasValueComplement(); }
		}
		#endregion

		/// <summary>
		/// Determines whether the mapping has a 'ParameterReference' element
		/// </summary>
		/// <returns></returns>
		private bool GetIsReference()
		{
			return GetRootXidMLNode().NodeExists("./ParameterReference");
		}

		/// <summary>
		/// <para>Appends a parity node to the package element. Formats the parity value
		/// from a <typeparamref name="ParityValues" /> to the format of the XidML parity value.</para>
		/// </summary>
		/// <param name="value">The parity value to insert.</param>
		private void SetParity(ParityValues? value)
		{
			SetParityAsString(ParityHelper.ConvertParityValueToAString(value));
		}

		/// <summary>
		/// Appends a parity node to the package element.
		/// </summary>
		/// <param name="value">The parity value to insert.</param>
		private void SetParityAsString(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				RemoveParity();
			}
			else
			{
				// An existing node is overwritten in place so its position among the sibling
				// elements stays the same.
				IXidMLNode subNode = GetRootXidMLNode().SelectSingleNode("./Parity");

				if (subNode != null)
				{
					subNode.Value = value.ToString();
				}
				else
				{
					// Insert after MostSignificantBit nd if it exists
					IXidMLNode mostSignificantBitNode = GetRootXidMLNode().SelectSingleNode("MostSignificantBit");
					if (mostSignificantBitNode != null)
					{
						mostSignificantBitNode.InsertAfter("Parity", value);
					}
					else
					{
						// or after NumberOfDataBits
						IXidMLNode numberOfDataBits = GetRootXidMLNode().SelectSingleNode("NumberOfDataBits");
						if (numberOfDataBits != null)
						{
							numberOfDataBits.InsertAfter("Parity", value);
						}
						else
						{
							GetRootXidMLNode().PrependChild("Parity", value);
						}
					}
				}

				Update();
			}
		}

		/// <summary>
		/// <para>Removes the parity node from the node.</para>
		/// </summary>
		private void RemoveParity()
		{
			IXidMLNode parityNode = GetRootXidMLNode().SelectSingleNode("./Parity");
			if (parityNode != null)
			{
				parityNode.DeleteSelf();
				Update();
			}
		}

		/// <summary>
		/// Returns the paramater for a package parameter mapping
		/// </summary>
		/// <returns></returns>
		private IParameter GetParameter()
		{
			IParameter returnValue = null;

			//Look for Parameter element with Name attrib OR ParameterReference element
			IXidMLNode parameterNameNode = GetRootXidMLNode().SelectSingleNode("./Parameter/@Name");

			if (parameterNameNode == null)
			{
				parameterNameNode = GetRootXidMLNode().SelectSingleNode("./ParameterReference");
			}

			//Found it?
			if (parameterNameNode != null)
			{
				// This assumes the parent is an IPackage. The constructors always assign one, so
				// the cast holds for objects built through them.
				returnValue = (mParentComponent as IPackage).GetParameter(parameterNameNode.Value);
			}

			return returnValue;
		}

		/// <summary>
		/// Returns the value mapped in the Number Of Data Bits attribute
		/// </summary>
		/// <returns></returns>
		private int? GetNumberOfDataBits()
		{
			int? returnValue = null;

			String valueString = GetRootXidMLNode().SelectNodeValue("./NumberOfDataBits");

			//If we have a value, try to convert it.
			if (!String.IsNullOrEmpty(valueString))
			{
				int value;
				if (int.TryParse(valueString, out value) == false)
				{
					//if unable to convert to int use parameter bit length
					returnValue = Parameter.SizeInBits;
				}
				else
				{
					//convert to int and return value
					returnValue = value;
				}
			}
			else
			{
				//if no value available us parameter bit length
				if (Parameter != null)
				{
					returnValue = Parameter.SizeInBits;
				}
			}

			return returnValue;
		}

		/// <summary>
		/// <para>Appends a number of data bits node to the package element.</para>
		/// </summary>
		/// <param name="value">The number of data bits value to set.</param>
		private void SetNumberOfDataBits(int? value)
		{
			if (!value.HasValue)
			{
				RemoveNumberOfDataBits();
			}
			else
			{
				IXidMLNode subNode = GetRootXidMLNode().SelectSingleNode("./NumberOfDataBits");

				if (subNode != null)
				{
					subNode.Value = value.ToString();
				}
				else
				{
					// The NumberOfDataBits element is placed first, as every other insert chain
					// treats it as the earliest element.
					GetRootXidMLNode().PrependChild("NumberOfDataBits", value.ToString());
				}

				Update();
			}
		}

		/// <summary>
		/// <para>Appends a number of data bits node to the package element.</para>
		/// </summary>
		/// <param name="value">The number of data bits value to insert.</param>
		private void SetNumberOfDataBitsAsString(string value)
		{
			IXidMLNode subNode = GetRootXidMLNode().SelectSingleNode("./NumberOfDataBits");

			if (subNode != null)
			{
				subNode.Value = value;
			}
			else
			{
				// Unlike SetNumberOfDataBits, this appends the element at the end and does not
				// call Update.
				GetRootXidMLNode().AppendChild("NumberOfDataBits", value);
			}
		}

		/// <summary>
		/// <para>Removes the number of data bits node from the node.</para>
		/// </summary>
		private void RemoveNumberOfDataBits()
		{
			IXidMLNode numberOfDataBitsNode = GetRootXidMLNode().SelectSingleNode("./NumberOfDataBits");
			if (numberOfDataBitsNode != null)
			{
				numberOfDataBitsNode.DeleteSelf();
				Update();
			}
		}

		/// <summary>
		/// Determines whether the mapping has a NumberOfDataBits element
		/// </summary>
		/// <returns></returns>
		private bool GetHasValueNumberOfDataBits()
		{
			return GetRootXidMLNode().NodeExists("./NumberOfDataBits");
		}

		/// <summary>
		/// Returns the value mapped in the Most Significant Bit attribute
		/// </summary>
		/// <returns></returns>
		private MostSignificantBit GetMostSignificantBit()
		{
			// Without an element or a value, the schema default is returned. So the getter is
			// never null, and HasValueMostSignificantBit is the way to tell whether the value was
			// set.
			MostSignificantBit returnValue = GeneralPackageParameterMappingSchemaDefaults.MostSignificantBit;

			IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./MostSignificantBit");

			if ((node != null) && (!String.IsNullOrEmpty(node.Value)))
			{
				returnValue = MostSignificantBitHelper.ConvertMostSignificantBitStringValueToEnumeratedValue(node.Value);
			}

			return returnValue;
		}

		/// <summary>
		/// Determines whether the mapping has a MostSignificantBit element
		/// </summary>
		/// <returns></returns>
		private bool GetHasValueMostSignificantBit()
		{
			return GetRootXidMLNode().NodeExists("./MostSignificantBit");
		}

		/// <summary>
		/// <para>Appends a most significant bit node to the package element. Formats the
		/// value from a <typeparamref name="MostSignificantBit" /> to the format
		/// of the XidML most significant bit value.</para>
		/// </summary>
		/// <param name="value">The most significant bit value to insert.</param>
		private void SetMostSignificantBit(MostSignificantBit? value)
		{
			SetMostSignificantBitAsString(MostSignificantBitHelper.ConvertMostSignificantBitValueToAString(value));
		}

		/// <summary>
		/// Sets the most significant bit node value.
		/// </summary>
		/// <param name="value">The most significant bit value to insert.</param>
		private void SetMostSignificantBitAsString(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				RemoveMostSignificantBit();
			}
			else
			{
				IXidMLNode subNode = GetRootXidMLNode().SelectSingleNode("./MostSignificantBit");

				if (subNode != null)
				{
					subNode.Value = value.ToString();
				}
				else
				{
					// insert after NumberOfDataBits if existing NumberOfDataBits exists
					IXidMLNode numberOfDataBitsNode = GetRootXidMLNode().SelectSingleNode("NumberOfDataBits");
					if (numberOfDataBitsNode != null)
					{
						numberOfDataBitsNode.InsertAfter("MostSignificantBit", value);
					}
					else
					{
						// or insert before Parity node if it exists
						IXidMLNode parityNode = GetRootXidMLNode().SelectSingleNode("Parity");
						if (parityNode != null)
						{
							parityNode.InsertBefore("MostSignificantBit", value);
						}
						else
						{
							GetRootXidMLNode().PrependChild("MostSignificantBit", value);
						}
					}
				}

				Update();
			}
		}

		/// <summary>
		/// <para>Removes the most significant bit node from the node.</para>
		/// </summary>
		private void RemoveMostSignificantBit()
		{
			IXidMLNode mostSignificantBitNode = GetRootXidMLNode().SelectSingleNode("./MostSignificantBit");
			if (mostSignificantBitNode != null)
			{
				mostSignificantBitNode.DeleteSelf();
				Update();
			}
		}

		/// <summary>
		/// Returns the value mapped in the fill Value attribute
		/// </summary>
		/// <returns></returns>
		private string GetFillValue()
		{
			string returnValue = GeneralPackageParameterMappingSchemaDefaults.FillValue;

			IXidMLNode fillValueNode = GetRootXidMLNode().SelectSingleNode("./FillValue");

			// An element that is present but empty returns an empty string, not the default.
			if (fillValueNode != null)
			{
				returnValue = fillValueNode.Value;
			}

			return returnValue;
		}

		/// <summary>
		/// Determines whether the mapping has a fill value element
		/// </summary>
		/// <returns></returns>
		private bool GetHasValueFillValue()
		{
			return GetRootXidMLNode().NodeExists("./FillValue");
		}

		/// <summary>
		/// Returns the value mapped in the Parity attribute
		/// </summary>
		/// <returns></returns>
		private ParityValues GetParity()
		{
			ParityValues returnValue = GeneralPackageParameterMappingSchemaDefaults.Parity;

			IXidMLNode parityNode = GetRootXidMLNode().SelectSingleNode("./Parity");

			if ((parityNode != null) && (!String.IsNullOrEmpty(parityNode.Value)))
			{
				returnValue = ParityHelper.ConvertParityStringValueToEnumeratedValue(parityNode.Value);
			}

			return returnValue;
		}

		/// <summary>
		/// Determines whether the mapping has a Parity element
		/// </summary>
		/// <returns></returns>
		private bool GetHasValueParity()
		{
			return GetRootXidMLNode().NodeExists("./Parity");
		}

		/// <summary>
		/// Returns the value mapped in the Justification attribute
		/// </summary>
		/// <returns></returns>
		private JustificationValues GetJustification()
		{
			JustificationValues returnValue = GeneralPackageParameterMappingSchemaDefaults.Justification;

			IXidMLNode justificationNode = GetRootXidMLNode().SelectSingleNode("./Justification");

			if ((justificationNode != null) && (!String.IsNullOrEmpty(justificationNode.Value)))
			{
				returnValue = JustificationHelper.ConvertJustificationStringValueToEnumeratedValue(justificationNode.Value);
			}

			return returnValue;
		}

		/// <summary>
		/// <para>Appends a justification node to the package element. Formats the justification
		/// value from a <typeparamref name="JustificationValues" /> to the format of the XidML
		/// justification value.</para>
		/// </summary>
		/// <param name="value">The justification value to insert.</param>
		private void SetJustification(JustificationValues? value)
		{
			SetJustificationAsString(JustificationHelper.ConvertJustificationValueToAString(value));
		}

		/// <summary>
		/// <para>Appends a justification node to the package element.</para>
		/// </summary>
		/// <param name="value">The justification value to insert.</param>
		private void SetJustificationAsString(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				RemoveJustification();
			}
			else
			{
				IXidMLNode subNode = GetRootXidMLNode().SelectSingleNode("./Justification");

				if (subNode != null)
				{
					subNode.Value = value.ToString();
				}
				else
				{
					// Insert after Parity nd if it exists
					IXidMLNode parityNode = GetRootXidMLNode().SelectSingleNode("Parity");
					if (parityNode != null)
					{
						parityNode.InsertAfter("Justification", value);
					}
					else
					{
						// If Parity node doesn't exist insert after MostSignificantBit nd if it exists
						IXidMLNode mostSignificantBitNode = GetRootXidMLNode().SelectSingleNode("MostSignificantBit");
						if (mostSignificantBitNode != null)
						{
							mostSignificantBitNode.InsertAfter("Justification", value);
						}
						else
						{
							// If MostSignificantBit node doesn't exist insert after NumberOfDataBits if it exists
							IXidMLNode numberOfDataBitsNode = GetRootXidMLNode().SelectSingleNode("NumberOfDataBits");
							if (numberOfDataBitsNode != null)
							{
								numberOfDataBitsNode.InsertAfter("Justification", value);
							}
							else
							{
								GetRootXidMLNode().PrependChild("Justification", value);
							}
						}
					}
				}

				Update();
			}
		}

		/// <summary>
		/// Determines whether the mapping has a justification element
		/// </summary>
		/// <returns></returns>
		private bool GetHasValueJustification()
		{
			return GetRootXidMLNode().NodeExists("./Justification");
		}

		/// <summary>
		/// <para>Removes the justification node from the node.</para>
		/// </summary>
		private void RemoveJustification()
		{
			IXidMLNode justificationNode = GetRootXidMLNode().SelectSingleNode("./Justification");
			if (justificationNode != null)
			{
				justificationNode.DeleteSelf();
				Update();
			}
		}

		/// <summary>
		/// Returns the value mapped in the Mask attribute
		/// </summary>
		/// <returns></returns>
		private string GetMask()
		{
			string returnValue = GeneralPackageParameterMappingSchemaDefaults.Mask;

			IXidMLNode maskNode = GetRootXidMLNode().SelectSingleNode("./Mask");

			if (maskNode != null)
			{
				returnValue = maskNode.Value;
			}

			return returnValue;
		}

		/// <summary>
		/// <para>Appends a mask node to the PPM element.</para>
		/// </summary>
		/// <param name="value">The mask value to set</param>
		private void SetMask(string value)
		{
			if (String.IsNullOrEmpty(value))
			{
				RemoveMask();
			}
			else
			{
				IXidMLNode subNode = GetRootXidMLNode().SelectSingleNode("./Mask");

				if (subNode != null)
				{
					subNode.Value = value.ToString();
				}
				else
				{
					// Insert after Justification nd if it exists
					IXidMLNode justificationNode = GetRootXidMLNode().SelectSingleNode("Justification");
					if (justificationNode != null)
					{
						justificationNode.InsertAfter("Mask", value);
					}
					else
					{
						// If Justification node doesn't exist insert after Parity nd if it exists
						IXidMLNode parityNode = GetRootXidMLNode().SelectSingleNode("Parity");
						if (parityNode != null)
						{
							parityNode.InsertAfter("Mask", value);
						}
						else
						{
							// If Parity node doesn't exist insert after MostSignificantBit nd if it exists
							IXidMLNode mostSignificantBitNode = GetRootXidMLNode().SelectSingleNode("MostSignificantBit");
							if (mostSignificantBitNode != null)
							{
								mostSignificantBitNode.InsertAfter("Mask", value);
							}
							else
							{
								// If MostSignificantBit node doesn't exist insert after NumberOfDataBits if it exists
								IXidMLNode numberOfDataBitsNode = GetRootXidMLNode().SelectSingleNode("NumberOfDataBits");
								if (numberOfDataBitsNode != null)
								{
									numberOfDataBitsNode.InsertAfter("Mask", value);
								}
								else
								{
									GetRootXidMLNode().PrependChild("Mask", value);
								}
							}
						}
					}
				}

				Update();
			}
		}

		/// <summary>
		/// Determines whether the mapping has a Mask element
		/// </summary>
		/// <returns></returns>
		private bool GetHasValueMask()
		{
			return GetRootXidMLNode().NodeExists("./Mask");
		}

		/// <summary>
		/// <para>Removes the mask node from the node.</para>
		/// </summary>
		private void RemoveMask()
		{
			IXidMLNode maskNode = GetRootXidMLNode().SelectSingleNode("./Mask");
			if (maskNode != null)
			{
				maskNode.DeleteSelf();
				Update();
			}
		}

		/// <summary>
		/// Returns the value mapped in the Complement attribute
		/// </summary>
		/// <returns></returns>
		private bool GetComplement()
		{
			// Values other than true/false/1/0 (any case for the words) leave the schema default
			// in place.
			bool returnValue = GeneralPackageParameterMappingSchemaDefaults.Complement;

			IXidMLNode complementNode = GetRootXidMLNode().SelectSingleNode("./Complement");

			if (complementNode != null)
			{
				string value = complementNode.Value;

				//Handle different boolean formats
				if (value.ToLower() == "false" || value == "0")
				{
					returnValue = false;
				}
				else if (value.ToLower() == "true" || value == "1")
				{
					returnValue = true;
				}
			}

			return returnValue;
		}

		/// <summary>
		/// <para>Sets the compelement to "true" or "false" if true or false are supplied, or
		/// removes the complement element if nothing is supplied.</para>
		/// </summary>
		/// <param name="value">The complement value to set.</param>
		private void SetComplement(bool? value)
		{
			if (value.HasValue)
			{
				// bool.ToString gives "True" or "False". GetComplement reads these back through
				// ToLower.
				SetComplementAsString(value.ToString());
			}
			else
			{
				SetComplementAsString("");
			}
		}

		/// <summary>
		/// Sets the complement node value, or removes the node if no value is supplied.
		/// </summary>
		/// <param name="value">The complement value to set.</param>
		private void SetComplementAsString(string value)
		{
			if (String.IsNullOrEmpty(value))
			{
				RemoveComplement();
			}
			else
			{
				IXidMLNode subNode = GetRootXidMLNode().SelectSingleNode("./Complement");

				if (subNode != null)
				{
					subNode.Value = value.ToString();
				}
				else
				{
					// Insert after Mask nd if it exists
					IXidMLNode maskNode = GetRootXidMLNode().SelectSingleNode("Mask");
					if (maskNode != null)
					{
						maskNode.InsertAfter("Complement", value);
					}
					else
					{
						// Insert after Justification nd if it exists
						IXidMLNode justificationNode = GetRootXidMLNode().SelectSingleNode("Justification");
						if (justificationNode != null)
						{
							justificationNode.InsertAfter("Complement", value);
						}
						else
						{
							// If Justification node doesn't exist insert after Parity nd if it exists
							IXidMLNode parityNode = GetRootXidMLNode().SelectSingleNode("Parity");
							if (parityNode != null)
							{
								parityNode.InsertAfter("Complement", value);
							}
							else
							{
								// If Parity node doesn't exist insert after MostSignificantBit nd if it exists
								IXidMLNode mostSignificantBitNode = GetRootXidMLNode().SelectSingleNode("MostSignificantBit");
								if (mostSignificantBitNode != null)
								{
									mostSignificantBitNode.InsertAfter("Complement", value);
								}
								else
								{
									// If MostSignificantBit node doesn't exist insert after NumberOfDataBits if it exists
									IXidMLNode numberOfDataBitsNode = GetRootXidMLNode().SelectSingleNode("NumberOfDataBits");
									if (numberOfDataBitsNode != null)
									{
										numberOfDataBitsNode.InsertAfter("Complement", value);
									}
									else
									{
										GetRootXidMLNode().PrependChild("Complement", value);
									}
								}
							}
						}
					}
				}

				Update();
			}
		}

		/// <summary>
		/// <para>Removes the complement node from the node.</para>
		/// </summary>
		private void RemoveComplement()
		{
			IXidMLNode complementNode = GetRootXidMLNode().SelectSingleNode("./Complement");
			if (complementNode != null)
			{
				complementNode.DeleteSelf();
				Update();
			}
		}


		/// <summary>
		/// Determines whether the mapping has a Complement element
		/// </summary>
		/// <returns></returns>
		private bool GetHasValueComplement()
		{
			return GetRootXidMLNode().NodeExists("./Complement");
		}

		/// <summary>
		/// Returns the parameter name for a ppm. Where no parameter is available, the ppm Fill Value is returned, in addition to the locations that are
		/// mapped within the ppm.
		/// </summary>
		/// <returns></returns>
		private string GetParameterName()
		{
			//Look for Parameter element with Name attrib OR parameter reference
			IXidMLNode parameterNameNode = GetRootXidMLNode().SelectSingleNode("./Parameter/@Name");

			if (parameterNameNode == null)
			{
				parameterNameNode = GetRootXidMLNode().SelectSingleNode("./ParameterReference");
			}

			//Found it?
			if (parameterNameNode == null)
			{
				//no, then check for a 'FillValue' which will act as its name if it exists
				String fillValue = GetFillValue();
				if (!string.IsNullOrEmpty(fillValue))
				{
					return string.Format("Fill Value: {0}, Location: {1}", fillValue, Locations.Aggregate(string.Empty, (i, l) => i + (!string.IsNullOrEmpty(i) ? ", " : string.Empty) + l.Offset.Value));
				}
			}

			// This is reached with a null node when there is no parameter and no fill value.
			return parameterNameNode?.Value;

		}
	}
}
