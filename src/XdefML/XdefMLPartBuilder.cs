/*
 * Turns XElement nodes into the library's part objects, each behind its interface. Most methods
 * construct one object over the element they are given and return it. The generic builders pick a
 * concrete class by testing T with HelperFunctions.IsDerivedFrom, and BuildValueConstraint picks
 * one by element name. XdefMLDocument calls the identification, specifications and configuration
 * builders when it loads a file and again after each of its part setters rewrites an element, so
 * the returned views wrap the current XML. The two settings collection builders may add a Settings
 * child to the element they receive, so calling them can change the document.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
	/// <summary>
	/// A class to provide methods for building additional parts of an XdefML document (e.g. Instrument Identification, Instrument Specifications, Instrument Configuration.
	/// </summary>
	/// <doc>
	/// <title>XdefML Part Builder Class</title>
	/// <summary>
	/// Provides access to methods for building additional sections of an XdefML document
	/// </summary>
	/// <remarks>
	/// The standard document builder provides a main Instrument Configuration part, along with Instrument Identification and Instrument Specifications parts.
	/// The standard builder provides methods to construct the Instrument Identification and Instrument Specification parts, however if a client application were to
	/// construct the additional Instrument Configuration parts, it would require additional methods to build the Instrument Configuration, Channel, Settings and Specifications sections.
	/// </remarks>
	/// </doc>
	internal static class XdefMLPartBuilder
	{
		/// <summary>
		/// XdefMLDocument calls this with the root's InstrumentIdentification element, both on load
		/// and after SetInstrumentIdentification has rewritten that element's children.
		/// </summary>
		internal static IInstrumentIdentification BuildInstrumentIdentification(
			XElement identificationNodeSet)
		{
			var result = new InstrumentIdentification(identificationNodeSet);

			return result;
		}

		/// <summary>
		/// Wraps the element it receives; no lookup or namespace check is done here, so the caller
		/// must pass the channel element itself.
		/// </summary>
		internal static IChannel BuildChannel(XElement channelElement)
		{
			var result = new Channel(channelElement);

			return result;
		}

		internal static IChannelCollection BuildChannelCollection(XElement parentElement)
		{
			var channelCollection = new ChannelCollection(parentElement);

			return channelCollection;
		}

		/// <summary>
		/// The view returned here is the one that SetInstrumentSpecifications adds descriptions and
		/// functional classes through, after it has replaced the element's simple children.
		/// </summary>
		internal static IInstrumentSpecifications BuildInstrumentSpecifications(
            XElement specificationNodeSet)
		{
			var result = new InstrumentSpecifications(specificationNodeSet);

			return result;
		}

		/// <summary>
		/// T picks the element type the collection creates; see BuildExcitationChannel.
		/// </summary>
		internal static ExcitationChannelCollection<T> BuildExcitationChannelCollection<T>(XElement parentElement) where T : IExcitationChannel
		{
			// T is passed on to the collection unchanged; nothing here checks T beyond the generic
			// constraint.
			var collection = new ExcitationChannelCollection<T>(parentElement);

			return collection;
		}

		/// <summary>
		/// As with the excitation channel collection, T only reaches the collection type and is not
		/// tested here.
		/// </summary>
		internal static VoltageRailCollection<T> BuildVoltageRailCollection<T>(XElement parentElement) where T :
			IVoltageRailBase
		{
			var collection = new VoltageRailCollection<T>(parentElement);

			return collection;
		}

		/// <summary>
		/// The IVoltageRail test runs first, so a T that matches both interfaces gets a
		/// VoltageRail.
		/// </summary>
		internal static T BuildVoltageRail<T>(XElement voltageRailElement) where T : IVoltageRailBase
		{
			if (HelperFunctions.IsDerivedFrom<T, IVoltageRail>())
			{
				// The cast goes through object because C# will not convert a concrete class
				// straight to a type parameter; if the new object does not implement T, it throws
				// InvalidCastException at run time.
				return (T)(object)new VoltageRail(voltageRailElement);
			}

			if (HelperFunctions.IsDerivedFrom<T, ISupplyVoltageRail>())
			{
				return (T)(object)new SupplyVoltageRail(voltageRailElement);
			}

			// A T that passes neither test throws rather than returning default(T), so callers
			// never receive a null rail from this method.
			throw new ArgumentException("The Type argument specified was not recognized");
		}

		internal static T BuildExcitationChannel<T>(XElement excitationChannelElement) where T : IExcitationChannel
		{
			// Always true under the constraint on T; the throw is reached only if the
			// IsDerivedFrom test fails.
			if (HelperFunctions.IsDerivedFrom<T, IExcitationChannel>())
				return (T) (object) new ExcitationChannel(excitationChannelElement);

			throw new ArgumentException("The Type argument specified was not recognised");
		}

		/// <summary>
		/// Non-generic path to the same SupplyVoltageRail class, with no type test on a T.
		/// </summary>
		internal static ISupplyVoltageRail BuildSupplyVoltageRail(XElement voltageRailElement)
		{
			return new SupplyVoltageRail(voltageRailElement);
		}

        internal static IDescription BuildDescription(XElement descriptionNode)
		{
			var result = new Description(descriptionNode);
	
			return result;
		}

		/// <summary>
		/// The parameter is the parent of the description set, not a single Description element as
		/// BuildDescription takes.
		/// </summary>
		internal static IDescriptionCollection BuildDescriptionCollection(XElement descriptionSetParent)
		{
			var descriptionCollection = new DescriptionCollection(descriptionSetParent);

			return descriptionCollection;
		}

		/// <summary>
		/// Functional classes are exposed as plain strings; SetInstrumentSpecifications copies them
		/// one by one into the view built over the rewritten element.
		/// </summary>
		internal static ISimpleCollection<string> BuildFunctionalClassCollection(XElement functionClassParent)
		{
			var functionalClassCollection = new FunctionalClassCollection(functionClassParent);

			return functionalClassCollection;
		}

		/// <summary>
		/// Called with the existing InstrumentConfiguration element, including after
		/// SetInstrumentConfiguration has replaced its content with an empty xidML Instrument
		/// element.
		/// </summary>
		internal static IInstrumentConfiguration BuildInstrumentConfiguration(XElement configurationNodeSet)
		{
			var result = new InstrumentConfiguration(configurationNodeSet);

			return result;
		}

		/// <summary>
		/// XdefMLDocument uses this form only when the root has no InstrumentConfiguration element;
		/// it hands the result to the property setter, which adds the element and copies this
		/// object's example name and collections into it.
		/// </summary>
		internal static IInstrumentConfiguration BuildInstrumentConfiguration()
		{
			var result = new InstrumentConfiguration();

			return result;
		}

		internal static T BuildSetting<T>(XElement settingNode) where T : ISettingBase
		{
			// Link settings are tested first, so a T that matches both ILinkSetting and ISetting
			// gets a LinkSetting.
			if (HelperFunctions.IsDerivedFrom<T, ILinkSetting>())
			{
				return (T)(object)new LinkSetting(settingNode);
			}

			if (HelperFunctions.IsDerivedFrom<T, ISetting>())
			{
				// Reached only when T fails the ILinkSetting test, so a T that passes both tests
				// never gets a plain Setting.
				return (T) (object)new Setting(settingNode);
			}

			// A T that passes neither test, for example one that only implements ISettingBase,
			// ends here if IsDerivedFrom rejects it for both interfaces.
			throw new ArgumentException("The Type argument specified was not recognised");
		}

		internal static ISpecification BuildSpecification(XElement specificationNode)
		{
			var result = new Specification(specificationNode);

			return result;
		}

		internal static ISpecificationsCollection BuildSpecificationsCollection(XElement parentElement)
		{
			var specsCollection = new SpecificationsCollection(parentElement);

			return specsCollection;
		}

		internal static ISettingsCollection<ISetting> BuildSettingsCollection(XElement parentElement)
		{
			// Finds the xidML Settings child of the parent or creates it, so building this
			// collection can change the document.
			var internalCollection = new SettingsCollection(
																  parentElement,
																  parentElement.Elements(NamespaceManager.xidMLNamespace + "Settings").Any() ? parentElement.Element(NamespaceManager.xidMLNamespace + "Settings") : parentElement.AddAndReturnElement(new XElement(NamespaceManager.xidMLNamespace + "Settings")));
			return internalCollection;
		}

		/// <summary>
		/// Uses the same find-or-create lookup as BuildSettingsCollection, so if both collections
		/// are built over one parent, the second finds the Settings element the first one added and
		/// they share it.
		/// </summary>
		internal static ISettingsCollection<ILinkSetting> BuildLinkSettingsCollection(XElement parentElement)
		{
			var internalCollection = new LinkSettingsCollection(
																  parentElement,
																  parentElement.Elements(NamespaceManager.xidMLNamespace + "Settings").Any() ? parentElement.Element(NamespaceManager.xidMLNamespace + "Settings") : parentElement.AddAndReturnElement(new XElement(NamespaceManager.xidMLNamespace + "Settings")));
			return internalCollection;
		}

		/// <summary>
		/// Builds a collection with no element behind it, unlike the overload below, which wraps an
		/// existing value element.
		/// </summary>
		internal static IValueCoreConstraintsCollection BuildValueConstraintsCollection()
		{
			var constraintCollection = new ValueCoreConstraintsCollection();

			return constraintCollection;
		}

		internal static IValueCoreConstraintsCollection BuildValueConstraintsCollection(XElement valueElement)
		{
			var constraintCollection = new ValueCoreConstraintsCollection(valueElement);

			return constraintCollection;
		}

		internal static IFixedValue BuildFixedValueConstraint(XElement fixedValueElement)
		{
			var fixedValue = new FixedValue(fixedValueElement);

			return fixedValue;
		}

		internal static IRange BuildRangeConstraint(XElement rangeElement)
		{
			var range = new Range(rangeElement);

			return range;
		}

		internal static ISelections BuildSelectionsConstraint(XElement selectionsElement)
		{
			var selections = new Selections(selectionsElement);

			return selections;
		}

		internal static IDerived BuildDerivedConstraint(XElement derivedElement)
		{
			var derivedValue = new Derived(derivedElement);

			return derivedValue;
		}

		internal static IVariableString BuildVariableStringConstraint(XElement stringElement)
		{
			var variableString = new VariableString(stringElement);

			return variableString;
		}

		internal static IReference BuildReferenceConstraint(XElement parentElement)
		{
			var refConstraint = new Reference(parentElement);

			return refConstraint;
		}

		/// <summary>
		/// Picks the constraint type by element name in the default namespace; an unknown name
		/// returns null instead of throwing.
		/// </summary>
		internal static IValueCoreConstraints BuildValueConstraint(XElement constraintElement)
		{
			// Matching uses the full XName, so an element named Range in the default namespace
			// goes to BuildRangeConstraint, while a Range element in the xidML namespace matches
			// no test and the method returns null; callers must handle that null.
			if (constraintElement.Name == NamespaceManager.defaultNamespace + "Fixed")
			{
				return BuildFixedValueConstraint(constraintElement);
			}
			if (constraintElement.Name == NamespaceManager.defaultNamespace + "Range")
			{
				return BuildRangeConstraint(constraintElement);
			}
			if (constraintElement.Name == NamespaceManager.defaultNamespace + "Selections")
			{
				return BuildSelectionsConstraint(constraintElement);
			}
			if (constraintElement.Name == NamespaceManager.defaultNamespace + "Derived")
			{
				return BuildDerivedConstraint(constraintElement);
			}
			if (constraintElement.Name == NamespaceManager.defaultNamespace + "Reference")
			{
				// Reference is built over the parent element, not over the Reference element
				// itself.
				return BuildReferenceConstraint(constraintElement.Parent);
			}
			if (constraintElement.Name == NamespaceManager.defaultNamespace + "VariableString")
			{
				return BuildVariableStringConstraint(constraintElement);
			}

			return null;
		}

		/// <summary>
		/// Declared as an extension method, so it can be called as element.BuildNamingStrategy() as
		/// well as in static form.
		/// </summary>
		internal static INamingStrategy BuildNamingStrategy(this XElement namingStrategyElement)
		{
			var namingStrategy = new NamingStrategy(namingStrategyElement);

			return namingStrategy;
		}

		internal static IElementConstraint BuildElementConstraint(XElement elementConstraintNode)
		{
			var result = new ElementConstraint(elementConstraintNode);

			return result;
		}

		internal static IParameter BuildParameter(XElement parameterElement)
		{
			var parameter = new Parameter(parameterElement);

			return parameter;
		}

		/// <summary>
		/// Takes the parent element, like the other collection builders, not a Parameter element as
		/// BuildParameter does.
		/// </summary>
		internal static IParameterCollection BuildParameterCollection(XElement parentElement)
		{
			var parameterColleciton = new ParameterCollection(parentElement);

			return parameterColleciton;
		}

		/// <summary>
		/// Same as BuildSubParameter.
		/// </summary>
		internal static ISubParameter BiuldSubParameter(XElement subParameter)
		{
			var iSubParameter = new SubParameter(subParameter);

			return iSubParameter;
		}

		internal static IEnumeration BuildEnumeration(XElement enumerationElement)
		{
			var result = new Enumeration(enumerationElement);

			return result;
		}


		internal static IEnumerationCollection BuildEnumerationCollection(XElement enumerationsElement)
		{
			var collection = new EnumerationCollection(enumerationsElement);

			return collection;
		}

		/// <summary>
		/// Also an extension method, so argument elements can be turned into arguments with
		/// element.BuildFunctionArgument().
		/// </summary>
		internal static IFunctionArgument BuildFunctionArgument(this XElement argumentElement)
		{
			var functionArgument = new FunctionArgument(argumentElement);

			return functionArgument;
		}

		internal static ILocation BuildLocation(XElement locationElement)
		{
			var location = new Location(locationElement);

			return location;
		}


		internal static ILocationCollection BuildLocationCollection(XElement parentElement)
		{
			var locationCollection = new LocationCollection(parentElement);

			return locationCollection;
		}

		/// <summary>
		/// Mechanical classes share the ISimpleCollection&lt;string&gt; interface with the
		/// functional class collection, so callers handle both as lists of plain strings.
		/// </summary>
		internal static ISimpleCollection<string> BuildMechanicalClassCollection(XElement parentElement)
		{
			var mecanicalClassCollection = new MechanicalClassesSupportedCollection(parentElement);

			return mecanicalClassCollection;
		}

		/// <summary>
		/// Unlike the string collections above, its items are IFunctionArgument objects, which
		/// BuildFunctionArgument builds one element at a time.
		/// </summary>
		internal static ISimpleCollection<IFunctionArgument> BuildFunctionArgsCollection(XElement parentElement)
		{
			var functionArgumentCollection = new FunctionArgumentCollection(parentElement);

			return functionArgumentCollection;
		}

		internal static ISubParameter BuildSubParameter(XElement mappingElement)
		{
			var smap = new SubParameter(mappingElement);

			return smap;
		}


		/// <summary>
		/// Takes the parent element; single sub-parameters come from BuildSubParameter or
		/// BiuldSubParameter, which both construct SubParameter over one element.
		/// </summary>
		internal static ISubParameterCollection BuildSubParameterCollection(XElement parentElement)
		{
			var subParamCollection = new SubParameterCollection(parentElement);

			return subParamCollection;
		}

		internal static ISupportedPackages BuildSupportedPackages(XElement supportedPackagesElement)
		{
			var result = new SupportedPackages(supportedPackagesElement);

			return result;
		}

		/// <summary>
		/// The collection is built over the parent element passed in; no child is looked up or
		/// created here, unlike the settings collection builders.
		/// </summary>
		internal static IProcessCollection BuildProcessesCollection(XElement parentElement)
		{
			var collection = new ProcessCollection(parentElement);

			return collection;
		}

		/// <summary>
		/// The parameter is the element the package definition is read from; any following of links
		/// happens inside GenericPackageDefinition, not here.
		/// </summary>
		internal static IGenericPackageDefinition BuildGenericPackage(XElement linkElement)
		{
			var package = new GenericPackageDefinition(linkElement);

			return package;
		}

		internal static IGenericPackageProperties BuildPackageProperties(XElement propertiesElement)
		{
			var properties = new GenericPackageProperties(propertiesElement);

			return properties;
		}

        /// <summary>
        /// Both power builders wrap the element they are given directly, with no child lookup, so
        /// the caller decides which element holds the power values.
        /// </summary>
        internal static IPowerConsumption BuildPowerConsumption(XElement parentElement)
        {
            var powerConsumption = new PowerConsumption(parentElement);

            return powerConsumption;
        }

        internal static IPowerAvailable BuildPowerAvailable(XElement parentElement)
        {
            var powerAvailable = new PowerAvailable(parentElement);

            return powerAvailable;
        }
	}
}
