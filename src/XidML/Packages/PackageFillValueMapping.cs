using System;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.Common.DataTypes.XidML;
using IXVIVEL.XidML.Builder;
using IXVIVEL.XidML.SchemaDefaults;

namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// Maps a fill value into a package, with optional parity and justification children edited in
	/// place in the mapping's XML node.
	/// </summary>
	internal class PackageFillValueMapping : PackageMappingBase, IPackageFillValueMapping
	{
		/// <summary>
		/// Null means locations are built by the base class; otherwise this function builds every
		/// location.
		/// </summary>
		private readonly Func<IXidMLNode, IPackageContentLocation> _locationMaker;

		/// <summary>
		/// The mapping's node in the package, which Update replaces with this copy's edits.
		/// </summary>
		private readonly IXidMLNode _packageMappingNode;

		#region Constructors

		/// <summary>
		/// Constructor used when loading from an xml string.
		/// </summary>
		/// <param name="parentPackage">Parent FTI component.</param>
		/// <param name="xml">XML describing the component.</param>
		/// <param name="version">XidML version to create against.</param>
		internal PackageFillValueMapping(IPackage parentPackage, string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_1_0)
		{
			mParentComponent = parentPackage;
			mInterfaceManager = new XidMLInterfaceManager(version);
			InitialiseWithXML(xml);
		}
      

		/// <summary>
		/// Constructor used when loading from an <see cref="IXidMLNode" />.
		/// </summary>
		/// <param name="parentPackage">Parent FTI component.</param>
		/// <param name="rootXidMLNode">Navigator to the xml defining this parameter.</param>
		/// <param name="locationMaker">A function used to create <see cref="IPackageContentLocation" /> instances.</param>
		/// <param name="version">XidML version to create against.</param>
		internal PackageFillValueMapping(IPackage parentPackage, IXidMLNode rootXidMLNode, Func<IXidMLNode, IPackageContentLocation> locationMaker = null, SupportedXidMLVersions version = SupportedXidMLVersions.V3_1_0)
		{
			mParentComponent = parentPackage;
			_locationMaker = locationMaker;
			_packageMappingNode = rootXidMLNode;
			mInterfaceManager = new XidMLInterfaceManager(version);
			InitialiseWithNavigator(((XidMLNode)rootXidMLNode).RootNavigator);
		}

		#endregion

		#region Internal Methods

		/// <summary>
		/// Called after every change to the XML. Writes this copy back over the mapping's node in
		/// the package, which then updates itself.
		/// </summary>
		internal void Update()
		{
			if (_packageMappingNode != null)
			{
				_packageMappingNode.ReplaceSelf(GetRootXidMLNode());
				(mParentComponent as FtiComponent).Update();
			}
		}

		#endregion

		#region IPackageContentMapping Implementation

		/// <summary>	
		/// Indicates whether this instance is a reference to an FTI defined component.
		/// </summary>
		public bool IsReference { get { return false; } }

		#endregion

		#region IPackageFillValueMapping Implementation
		/// <summary>
		/// Gets the fill value for the  mapping.
		/// </summary>	
		public string FillValue
		{
			get { return GetFillValue(); }
		}

		/// <summary>
		/// Indicates whether there is a value in this instance for this field.
		/// </summary>
		public bool HasValueFillValue
		{
			get { return GetHasValueFillValue(); }
		}

		/// <summary>
		/// Gets or sets the parity of the mapping.
		/// </summary>	
		public ParityValues? Parity
		{
			get { return GetParity(); }
			set { SetParity(value); }
		}

		/// <summary>
		/// Indicates whether there is a value in this instance for this field.
		/// </summary>
		public bool HasValueParity
		{
			get { return GetHasValueParity(); }
		}

		/// <summary>
		/// Gets or sets the justification of the mapping.
		/// </summary>	
		public JustificationValues? Justification
		{
			get { return GetJustification(); }
			set { SetJustification(value); }
		}

		/// <summary>
		/// Indicates whether there is a value in this instance for this field.
		/// </summary>
		public bool HasValueJustification
		{
			get { return GetHasValueJustification(); }
		}
		#endregion

		#region Overridden Methods

		protected override IPackageContentLocation CreatePackageLocationUsingLocationNode(IXidMLNode packageLocation)
		{
			// Uses the injected maker only when one was given, so callers can choose the location
			// type without subclassing.
			return (_locationMaker == null) ? base.CreatePackageLocationUsingLocationNode(packageLocation) : _locationMaker(packageLocation);
		}
		#endregion

		#region Private Methods

		private void SetParity(ParityValues? value)
		{
			SetParityAsString(ParityHelper.ConvertParityValueToAString(value));
		}

		private void SetParityAsString(string value)
		{
			// An empty or null string removes the Parity node instead of writing an empty element.
			if(string.IsNullOrEmpty(value))
			{
				RemoveParity();
			}
			else
			{
				// If a Parity node exists its text is replaced, so there is never a second Parity
				// element.
				var node = GetRootXidMLNode().SelectSingleNode("./Parity");
				if(node != null)
				{
					node.Value = value.ToString();
				}
				else
				{
					//try after MSB
					var msbNode = GetRootXidMLNode().SelectSingleNode("MostSignificantBit");
					// A new Parity goes right after MostSignificantBit, else after
					// NumberOfDataBits, else first, which keeps a fixed child order.
					if(msbNode != null)
					{
						msbNode.InsertAfter("Parity", value);
					}
					else
					{
						var numberBitsNode = GetRootXidMLNode().SelectSingleNode("NumberOfDataBits");
						if(numberBitsNode != null)
						{
							numberBitsNode.InsertAfter("Parity", value);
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

		private void RemoveParity()
		{
			var node = GetRootXidMLNode().SelectSingleNode("./Parity");
			if(node != null)
			{
				node.DeleteSelf();
				Update();
			}
		}

		private string GetFillValue()
		{
			// Falls back to the schema default when FillValue is absent; a present but empty node
			// returns its empty text.
			var stringValue = GeneralPackageParameterMappingSchemaDefaults.FillValue;
			var node = GetRootXidMLNode().SelectSingleNode("./FillValue");
			
			if(node != null)
			{
				stringValue = node.Value;
			}
			return stringValue;
		}

		private bool GetHasValueFillValue()
		{
			// True only when the FillValue element exists, even if the getter is returning the
			// default.
			return GetRootXidMLNode().NodeExists("./FillValue");
		}

		private ParityValues GetParity()
		{
			var parity = GeneralPackageParameterMappingSchemaDefaults.Parity;
			var node = GetRootXidMLNode().SelectSingleNode("./Parity");
			// An empty Parity node is treated like a missing one and yields the schema default.
			if(node != null && ! string.IsNullOrEmpty(node.Value))
			{
				parity = ParityHelper.ConvertParityStringValueToEnumeratedValue(node.Value);
			}
			return parity;
		}

		private bool GetHasValueParity()
		{
			return GetRootXidMLNode().NodeExists("./Parity");
		}


		private JustificationValues GetJustification()
		{
			var justification = GeneralPackageParameterMappingSchemaDefaults.Justification;
			var node = GetRootXidMLNode().SelectSingleNode("./Justification");
			// An empty Justification node yields the schema default, as with parity.
			if(node != null && ! string.IsNullOrEmpty(node.Value))
			{
				justification = JustificationHelper.ConvertJustificationStringValueToEnumeratedValue(node.Value);
			}
			return justification;
		}

		private void SetJustification(JustificationValues? value)
		{
			SetJustificationAsString(JustificationHelper.ConvertJustificationValueToAString(value));
		}

		private void SetJustificationAsString(string value)
		{
			// An empty or null string removes the Justification node.
			if(string.IsNullOrEmpty(value))
			{
				RemoveJustification();
			}
			else
			{
				var node = GetRootXidMLNode().SelectSingleNode("./Justification");
				if (node != null)
				{
                    node.Value = value.ToString();
				}
				else
				{
					//try after parity
					var parityNode = GetRootXidMLNode().SelectSingleNode("Parity");
					// Justification goes after Parity when present, else after MostSignificantBit,
					// else after NumberOfDataBits, else first, so it always follows parity.
					if (parityNode != null)
					{
						parityNode.InsertAfter("Justification", value);
					}
					else
					{
						//try after MSB
						var msbNode = GetRootXidMLNode().SelectSingleNode("MostSignificantBit");
						if (msbNode != null)
						{
							msbNode.InsertAfter("Justification", value);
						}
						else
						{
							var numberBitsNode = GetRootXidMLNode().SelectSingleNode("NumberOfDataBits");
							if (numberBitsNode != null)
							{
								numberBitsNode.InsertAfter("Justification", value);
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

		private bool GetHasValueJustification()
		{
			return GetRootXidMLNode().NodeExists("./Justification");
		}

		private void RemoveJustification()
		{
			var node = GetRootXidMLNode().SelectSingleNode("./Justification");
			if(node != null)
			{
				node.DeleteSelf();
				Update();
			}
		}
		#endregion
	}

}
