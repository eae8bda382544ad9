/*
 * Exposes one shared domain factory that bundles the XdefML file manager, the component factory
 * and the services object, and declares the string constants used as XdefML element and attribute
 * names. The single instance is created by the static field initializer, and its constructor
 * builds the three parts once, so every caller that reads Instance gets the same file manager,
 * component factory and services. NodeNames splits the names into Attributes and Elements. The
 * same text can appear in both, such as Type, so the enclosing class shows which kind of node a
 * constant is meant for.
 */
using IXVIVEL.Common.DataTypes;
using System;

namespace IXVIVEL.XdefML.Factories
{
    /// <summary>
    /// Callers reach the domain through Instance, because the constructor cannot be called from
    /// outside the class.
    /// </summary>
    public class XdefMLDomainFactorySingleton : IXdefMLDomainFactory
    {
        /// <summary>
        /// Private, so the only object created is the one assigned to Instance below, and each of
        /// the three parts is built here exactly once.
        /// </summary>
        private XdefMLDomainFactorySingleton()
        {
            XdefMLFileManager = new XdefMLFileManager();
            XdefMLComponentFactory = new XdefMLComponentFactory();
            XdefMLServices = new XdefMLServices();
        }

        /// <summary>
        /// Assigned during type initialization, no later than the first read of Instance. It is
        /// typed as the interface, so callers see only IXdefMLDomainFactory members.
        /// </summary>
        public static IXdefMLDomainFactory Instance = new XdefMLDomainFactorySingleton();

        /// <summary>
        /// These three properties have private setters, so they are fixed by the constructor and
        /// cannot be replaced from outside the class.
        /// </summary>
        public IXdefMLFileManager XdefMLFileManager { get; private set; }
        public IXdefMLComponentFactory XdefMLComponentFactory { get; private set; }
        public IXdefMLServices XdefMLServices { get; private set; }
    }
}

namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Collects the literal names of XdefML XML nodes so that code naming a node can refer to a
    /// constant instead of repeating the string.
    /// </summary>
    internal static class NodeNames
    {
        /// <summary>
        /// Names of XML attributes; most constants have the same text as their identifier.
        /// </summary>
        internal static class Attributes
        {
            internal const string Value = "Value";
            internal const string RegularExpression = "RegularExpression";
            internal const string MaximumSizeInBytes = "MaximumSizeInBytes";
            internal const string MinimumSizeInBytes = "MinimumSizeInBytes";
            internal const string Encoding = "Encoding";
            internal const string Index = "Index";
            internal const string ExampleValue = "ExampleValue";
            internal const string Name = "Name";
            internal const string Maximum = "Maximum";
            internal const string Minimum = "Minimum";
            internal const string StepSize = "StepSize";
            /// <summary>
            /// The identifier is Default, but the attribute name it holds is DefaultValue.
            /// </summary>
            internal const string Default = "DefaultValue";
            internal const string DataType = "DataType";
            internal const string Publishable = "Publishable";
            internal const string IdenticalPackageDefintions = "IdenticalPackageDefintions";
            internal const string Debug = "Debug";
            /// <summary>
            /// Elements also has a Type constant with the same text, and the enclosing class tells
            /// whether the name is used for an attribute or an element.
            /// </summary>
            internal const string Type = "Type";
            internal const string Number = "Number";
            internal const string Direction = "Direction";
            internal const string GroupName = "GroupName";
            internal const string GroupSize = "GroupSize";
            internal const string ConditionalSetting = "ConditionalSetting";
            internal const string ConditionalValue = "ConditionalValue";
            internal const string PropagateName = "PropagateName";
            internal const string Propagated = "Propagated";
            internal const string PropagateReference = "PropagateReference";
            internal const string Language = "Language";
            internal const string BaseName = "BaseName";
            internal const string StartIndex = "StartIndex";
            internal const string StartDelimiter = "StartDelimiter";
            internal const string EndDelimiter = "EndDelimiter";
            internal const string Increment = "Increment";
            internal const string VendorName = "VendorName";
            internal const string BinaryValue = "BinaryValue";
            internal const string TableName = "TableName";
            internal const string DisplayBase = "DisplayBase";
            internal const string Category = "Category";
            internal const string FunctionName = "FunctionName";
            internal const string Version = "Version";
            internal const string FileVersion = "FileVersion";
            internal const string LinkWide = "LinkWide";

            // PowerConstraint Element Attributes
            internal const string Orientation = "Orientation";
            internal const string PayloadUnits = "PayloadUnits";
            internal const string Voltage = "Voltage";
            internal const string Polarity = "Polarity";
            internal const string MinimumPowerConsumedInWatts = "MinimumPowerConsumedInWatts";
            internal const string MaximumPowerConsumedInWatts = "MaximumPowerConsumedInWatts";
            internal const string PowerAvailableInWatts = "PowerAvailableInWatts";

            // ExcitationConstraint Element Attributes
            internal const string InstrumentRequired = "InstrumentRequired";
            internal const string ExcitationChannelType = "ExcitationChannelType";
            internal const string ExcitationChannelCount = "ExcitationChannelCount";
            internal const string PositiveSevenVolts = "PositiveSevenVolts";
            internal const string NegativeSevenVolts = "NegativeSevenVolts";
            internal const string PositiveTwelveVolts = "PositiveTwelveVolts";
            internal const string NegativeTwelveVolts = "NegativeTwelveVolts";
            internal const string FifteenVolts = "FifteenVolts";
            internal const string ExcitationEfficiency = "ExcitationEfficiency";
            internal const string ExcitationMaximumCurrent = "ExcitationMaximumCurrent";
        }

        /// <summary>
        /// Names of XML elements, including dotted names such as Instrument.Name and
        /// ChannelGroup.Name, where the dot is part of the element name string.
        /// </summary>
        internal static class Elements
        {
            internal const string XdefML = "XdefML";
            internal const string InstrumentName = "Instrument.Name";
            internal const string ChannelVendorName = "Channel.VendorName";
            internal const string ParameterName = "Parameter.Name";
            internal const string ParameterVendorName = "Parameter.VendorName";
            internal const string LocationName = "Location.Name";
            internal const string Standalone = "Standalone";
            /// <summary>
            /// Range, Fixed, Derived, VariableString and Selections have counterparts among the
            /// constraint objects that InstrumentConfigFactory.CreateConstraint builds.
            /// </summary>
            internal const string Range = "Range";
            internal const string Fixed = "Fixed";
            internal const string Derived = "Derived";
            internal const string VariableString = "VariableString";
            internal const string FunctionalClass = "FunctionalClass";
            internal const string FunctionalClasses = "FunctionalClasses";
            internal const string SlotsOccupied = "SlotsOccupied";
            internal const string Selections = "Selections";
            internal const string Selection = "Selection";
            internal const string NamingStrategy = "NamingStrategy";
            internal const string Value = "Value";
            internal const string Setting = "Setting";
            internal const string Settings = "Settings";
            internal const string Specification = "Specification";
            internal const string Specifications = "Specifications";
            internal const string Name = "Name";
            internal const string Description = "Description";
            internal const string Descriptions = "Descriptions";
            internal const string Instrument = "Instrument";
            internal const string Instruments = "Instruments";
            internal const string InstrumentIdentification = "InstrumentIdentification";
            internal const string InstrumentSpecifications = "InstrumentSpecifications";
            internal const string InstrumentConfiguration = "InstrumentConfiguration";
            internal const string Channel = "Channel";
            internal const string Channels = "Channels";
            internal const string Identifier = "Identifier";
            internal const string Parameters = "Parameters";
            internal const string Parameter = "Parameter";

            // ParameterConstraint Element Names
            internal const string SizeInBits = "SizeInBits";
            /// <summary>
            /// SizeInBits, DataFormat, RangeMaximum, RangeMinimum, BaseUnit, Unit, Scale and Offset
            /// share their names with the ParameterSettingTypes members that
            /// CreateParameterConstraint switches on.
            /// </summary>
            internal const string DataFormat = "DataFormat";
            internal const string DataSheetURL = "DataSheetURL";
            internal const string RangeMaximum = "RangeMaximum";
            internal const string RangeMinimum = "RangeMinimum";
            internal const string BaseUnit = "BaseUnit";
            internal const string Unit = "Unit";
            internal const string Scale = "Scale";
            internal const string Offset = "Offset";
            internal const string ModelReference = "ModelReference";
            internal const string ManufacturerName = "ManufacturerName";
            internal const string PartReference = "PartReference";
            internal const string SerialNumber = "SerialNumber";
            internal const string ManufacturerID = "ManufacturerID";
            internal const string Fields = "Fields";
            internal const string Field = "Field";
            /// <summary>
            /// SubParameters and Content both hold the text Content, so either constant names the
            /// same element.
            /// </summary>
            internal const string SubParameters = "Content";
            internal const string Content = "Content";
            internal const string StartIndex = "StartIndex";
            internal const string EndIndex = "EndIndex";
            internal const string Enumeration = "Enumeration";
            internal const string Enumerations = "Enumerations";
            internal const string Argument = "Argument";
            internal const string AssociatedIcon = "AssociatedIcon";

            // Location Element Names
            internal const string Location = "Location";

            // Instrument Classification
            internal const string MechanicalClassesSupported = "MechanicalClassesSupported";
            internal const string MechanicalClass = "MechanicalClass";
            internal const string Class = "Class";


            // Reference
            internal const string Reference = "Reference";
            internal const string ReferenceType = "ReferenceType";

            // OSconstraint
            internal const string SupportedPackages = "SupportedPackages";
            internal const string PackageType = "PackageType";
            /// <summary>
            /// The identifier OffsetBits holds Offset_Bits, with an underscore that the identifier
            /// does not have.
            /// </summary>
            internal const string OffsetBits = "Offset_Bits";

            // Coordinate Base
            internal const string Mapping = "Mapping";
            internal const string Processes = "Processes";
            internal const string Process = "Process";
            internal const string ProcessVendorName = "Process.VendorName";

            // Channel Grouping
            internal const string ChannelGroup = "ChannelGroup";
            internal const string ChannelGroupName = "ChannelGroup.Name";

            //Link
            internal const string Link = "Link";

            //Packages
            internal const string Packages = "Packages";
            internal const string Generic = "Generic";
            internal const string GenericName = "Generic.Name";
            internal const string PlaceParametersContiguously = "PlaceParametersContiguously";

            //Properties
            internal const string Type = "Type";
            internal const string SubType = "SubType";
            internal const string Properties = "Properties";
            internal const string TotalPackageSize = "TotalPackageSize";
            internal const string DefaultWordSize = "DefaultWordSize";

            // Power
            internal const string VoltageRails = "VoltageRails";
            internal const string VoltageRail = "VoltageRail";
            internal const string PowerConsumption = "PowerConsumption";
            internal const string PowerAvailable = "PowerAvailable";

            // Excitation
            internal const string ExcitationChannels = "ExcitationChannels";
            internal const string ExcitationChannel = "ExcitationChannel";
        }
    }
}
