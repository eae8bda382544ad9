/*
 * ParameterUnit keeps a parameter's base unit, scale and offset as the BaseUnit, Scale and Offset
 * child elements of its root XML node, and reads and writes them there. The getters fall back to
 * ParameterSchemaDefaults values when an element is missing or, for BaseUnit and Scale and Offset
 * alike, empty. The setters overwrite an existing element, append a new one, or delete it when
 * Scale or Offset gets null or empty. Each setter that completes calls Update(), which hands this
 * object to the delegate stored in UpdateDelegate. The parameterless constructor loads default XML
 * from the descriptor, and the other constructors pass their input to the FtiComponent base.
 */
using IXVIVEL.Common.DataTypes;
using IXVIVEL.Common.DataTypes.XidML;
using IXVIVEL.Localization;
using IXVIVEL.XidML.SchemaDefaults;
using SupportedXidMLVersions = IXVIVEL.XidML.SupportedXidMLVersions;

namespace IXVIVEL.XidML
{
	internal class ParameterUnit : FtiComponent, IParameterUnit
	{
		/// <summary>
		/// Holds the delegate behind the UpdateDelegate property; while it is null, Update() does
		/// nothing.
		/// </summary>
		internal XidMLFile.ParameterUnitUpdateDelegate mParameterUnitUpdateDelegate = null;

		public ParameterUnit(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) 
			: base(version)
		{
			// The default XML comes from the parameter unit descriptor, and InitialiseWithXML
			// gives the object its root node before any accessor runs.
			var defaultParameterUnitXML = XidMLObject
				.mXidMLDescriptor
				.GetParameterUnitDescriptor()
				.GetDescriptor()
				.GetDefaultXML();

			InitialiseWithXML(defaultParameterUnitXML);
		}

		public ParameterUnit(string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) 
			: base(xml, version)
		{
		}

        internal ParameterUnit(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(rootElementName, componentName, version)
        {
        }

		internal ParameterUnit(System.Xml.XPath.XPathNavigator rootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(rootNavigator, version)
		{
		}

		#region IParameterUnit Members

		public override bool Enabled
		{
			get => true;
			set
			{
				// Do nothing, this ParameterUnit is always enabled
			}
		}

		public Unit BaseUnit
		{
			get => GetBaseUnit();
			set => SetBaseUnit(value);
		}

		/// <summary>
		/// This reports only whether a Scale element exists, so an empty Scale element gives true
		/// while Scale still returns the default.
		/// </summary>
		public bool HasValueScale => ScaleExists();

		/// <summary>
		/// GetScale returns a plain double, so the getter never yields null; a missing Scale reads
		/// as ParameterSchemaDefaults.Scale, and setting null deletes the element.
		/// </summary>
		public double? Scale
		{
			get => GetScale();
			set => SetScale(value);
		}

		public string ScaleAsString
		{
			get => GetScaleAsString();
			set => SetScaleAsString(value);
		}

		public bool HasValueOffset => OffsetExists();

		public double? Offset
		{
			get => GetOffset();
			set => SetOffset(value);
		}

		public string OffsetAsString
		{
			get => GetOffsetAsString();
			set => SetOffsetAsString(value);
		}

		/// <summary>
		/// Every setter path ends here, so one delegate sees each edit to this unit.
		/// </summary>
		internal override void Update()
		{
			// Do any update necessary
			if (UpdateDelegate != null)
			{
				UpdateDelegate(this);
			}
		}

		internal XidMLFile.ParameterUnitUpdateDelegate UpdateDelegate
		{
			get => mParameterUnitUpdateDelegate;

			set => mParameterUnitUpdateDelegate = value;
		}

		#endregion

		#region Helper Methods

		protected Unit GetBaseUnit()
		{
			// The default stays in place when BaseUnit is missing or empty; otherwise the helper
			// converts the stored text to a Unit value.
			var baseUnit = ParameterSchemaDefaults.BaseUnit;

			var stringValue = GetBaseUnitAsString();

			if (!string.IsNullOrEmpty(stringValue))
			{
				baseUnit =
					ParameterBaseUnitsHelper
						.ConvertParameterUnitStringValueToEnumeratedValue(stringValue);
			}

			return baseUnit;
		}

        protected double GetScale()
        {
            var stringValue = GetScaleAsString();
            // A missing or empty Scale element reaches this line as the formatted default, so the
            // result is ParameterSchemaDefaults.Scale.
            return LocalNumConverters.GetDoubleFromInvariantString(stringValue);
        }

        protected string GetScaleAsString()
        {
            // Set to the default value first
            var logicValue = LocalNumConverters.GetInvariantString(ParameterSchemaDefaults.Scale);

            // Extract the Scale element
            var matchedNode = GetRootXidMLNode().SelectSingleNode("./Scale");
            if (
                matchedNode != null &&
                !string.IsNullOrEmpty(matchedNode.Value))
            {
                logicValue = matchedNode.Value;
            }

            return logicValue;
        }

        protected void SetScale(double? scale)
        {
            // This function sets the Scale string from the numeric value; no value removes the Scale.
            if (!scale.HasValue)
            {
                SetScaleAsString(null);
            }
            else
            {
                // The numeric value is formatted with LocalNumConverters, the same converter the
                // getter uses to parse it back.
                SetScaleAsString(LocalNumConverters.GetInvariantString(scale));
            }
        }

        protected void SetScaleAsString(string scale)
        {
            // Null is acceptable if it means deleting the Scale
            if (string.IsNullOrEmpty(scale))
            {
                // RemoveScale already calls Update when it deletes an element, so removing an
                // existing Scale notifies the delegate twice, once there and once at the end of
                // this method.
                RemoveScale();
            }
            else
            {
                // Extract the Scale element
                var matchedNode = GetRootXidMLNode().SelectSingleNode("./Scale");
                if (matchedNode != null)
                {
                    matchedNode.Value = scale;
                }
                else
                {
                    // With no Scale element yet, a new one is appended under the root node holding
                    // the given text.
                    RootXidMLNode.AppendChild("Scale", scale);
                }
            }

            Update();
        }

        private bool ScaleExists()
        {
            return GetRootXidMLNode().NodeExists("./Scale");
        }

        protected double GetOffset()
        {
            var stringValue = GetOffsetAsString();
            // As with Scale, a missing or empty Offset reaches the parser as the formatted default
            // value.
            return LocalNumConverters.GetDoubleFromInvariantString(stringValue);
        }

        protected string GetOffsetAsString()
        {
            // Set to the default value first
            var logicValue = LocalNumConverters.GetInvariantString(ParameterSchemaDefaults.Offset);

            // Extract the Offset element
            var matchedNode = GetRootXidMLNode().SelectSingleNode("./Offset");
            // An empty Offset element counts as absent and yields the default.
            if (
                matchedNode != null &&
                !string.IsNullOrEmpty(matchedNode.Value))
            {
                logicValue = matchedNode.Value;
            }

            return logicValue;
        }

        protected void SetOffset(double? offset)
        {
            // This function sets the Offset string from the numeric value; no value removes the Offset.
            if (!offset.HasValue)
            {
                SetOffsetAsString(null);
            }
            else
            {
                SetOffsetAsString(LocalNumConverters.GetInvariantString(offset));
            }
        }

        protected void SetOffsetAsString(string offset)
        {
            // Null is acceptable if it means deleting the Offset
            if (string.IsNullOrEmpty(offset))
            {
                // As with Scale, removing an existing Offset calls Update twice; removing a
                // missing one calls it only once, from the end of this method.
                RemoveOffset();
            }
            else
            {
                // Extract the Offset element
                var matchedNode = GetRootXidMLNode().SelectSingleNode("./Offset");
                if (matchedNode != null)
                {
                    matchedNode.Value = offset;
                }
                else
                {
                    RootXidMLNode.AppendChild("Offset", offset);
                }
            }

            Update();
        }
        protected void RemoveOffset()
        {
            var matchedNode = GetRootXidMLNode().SelectSingleNode("./Offset");
            if (matchedNode != null)
            {
                // Update runs only when an element was actually deleted.
                matchedNode.DeleteSelf();
                Update();
            }
        }

        protected void RemoveScale()
        {
            var matchedNode = GetRootXidMLNode().SelectSingleNode("./Scale");
            if (matchedNode != null)
            {
                matchedNode.DeleteSelf();
                Update();
            }
        }

        private bool OffsetExists()
        {
            return GetRootXidMLNode().NodeExists("./Offset");
        }

		protected string GetBaseUnitAsString()
		{
			// Null is returned when no BaseUnit element exists; GetBaseUnit then keeps the schema
			// default.
			var returnString = (string) null;

			// Extract the BaseUnit element
			var matchedNode = GetRootXidMLNode().SelectSingleNode("./BaseUnit");
			if (matchedNode != null)
			{
				returnString = matchedNode.Value;
			}

			return returnString;
		}

		protected void SetBaseUnit(Unit baseUnit)
		{
			SetBaseUnitAsString(ParameterBaseUnitsHelper
								.ConvertParameterUnitValueToAString(baseUnit));
		}

		protected void SetBaseUnitAsString(string baseUnit)
		{
			// Unlike Scale and Offset, BaseUnit cannot be removed through this setter. An empty
			// string is still written, and GetBaseUnit then reads that empty value as the default
			// unit.
			if (baseUnit == null)
			{
				throw new System.ArgumentNullException("baseUnit");
			}

			var matchedNode = GetRootXidMLNode();

			// Extract the BaseUnit element
			matchedNode = GetRootXidMLNode().SelectSingleNode("./BaseUnit");
			if (matchedNode != null)
			{
				matchedNode.Value = baseUnit;
			}
			else
			{
				// A new BaseUnit child is appended only when none is present, so at most one is
				// created by this method.
				GetRootXidMLNode().AppendChild("BaseUnit", baseUnit);
			}

			Update();
		}

		#endregion
	}
}
