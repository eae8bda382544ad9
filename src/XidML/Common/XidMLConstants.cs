using System;

namespace IXVIVEL.XidML.Common
{
    /// <summary>
    /// Provides constants for XidML schema validation.
    /// </summary>
    public class XidMLConstants
    {
        /// <summary>
        /// The vendor name used for IXVIVEL supported XidML addenda.
        /// </summary>
        public const String IXVIVELAddendumVendorName = "IXVIVEL CONTROL";

        /// <summary>
        /// The namespace prefix used for IXVIVEL supported XidML addenda.
        /// </summary>
        public const string AddendumNameSpacePrefix = "ixvivel";

        /// <summary>
        /// The namespace URI used for IXVIVEL supported XidML addenda.
        /// </summary>
        public const string AddendumNameSpaceUri = "http://www.ixvivel.example/schemas";

        /// <summary>
        /// XidML element name.
        /// </summary>
        public const String XidML = "xidml";

        /// <summary>
        /// LinkSet element name.
        /// </summary>
        public const String LinkSet = "DataLinkSet";

        /// <summary>
        /// LinkGroupSet element name.
        /// </summary>
        public const String LinkGroupSet = "DataLinkGroupSet";

        /// <summary>
        /// PackageSet element name.
        /// </summary>
        public const String PackageSet = "PackageSet";

        /// <summary>
        /// PackageGroupSet element name.
        /// </summary>
        public const String PackageGroupSet = "PackageGroupSet";

        /// <summary>
        /// InstrumentSet element name.
        /// </summary>
        public const String InstrumentSet = "InstrumentSet";

        /// <summary>
        /// InstrumentGroupSet element name.
        /// </summary>
        public const String InstrumentGroupSet = "InstrumentGroupSet";

        /// <summary>
        /// ParameterUnitSet element name.
        /// </summary>
        public const String ParameterUnitSet = "ParameterUnitSet";

        /// <summary>
        /// ParameterSet element name.
        /// </summary>
        public const String ParameterSet = "ParameterSet";

        /// <summary>
        /// ParameterTypeSet element name.
        /// </summary>
        public const String ParameterTypeSet = "ParameterTypeSet";

        /// <summary>
        /// ParameterGroupSet element name.
        /// </summary>
        public const String ParameterGroupSet = "ParameterGroupSet";

        /// <summary>
        /// AlgorithmSet element name.
        /// </summary>
        public const String AlgorithmSet = "AlgorithmSet";

        /// <summary>
        /// AlgorithmGroupSet element name.
        /// </summary>
        public const String AlgorithmGroupSet = "AlgorithmGroupSet";

        /// <summary>
        /// Addenda element name.
        /// </summary>
        public const String Addenda = "Addenda";

        /// <summary>
        /// VendorMap element name
        /// </summary>
        public const String VendorMap = "Vendormap";

        /// <summary>
        /// Channel element name.
        /// </summary>
        public const String Channel = "Channel";

        /// <summary>
        /// SubLocation element name.
        /// </summary>
        public const String SubLocation = "SubLocation";

        /// <summary>
        /// Counter element name.
        /// </summary>
        public const String Counter = "Counter";

        /// <summary>
        /// PlatformInstrument element name.
        /// </summary>
        public const String PlatformInstrument = "PlatformInstrument";

        /// <summary>
        /// AuxiliaryFiles element name.
        /// </summary>
        public const String AuxiliaryFiles = "AuxiliaryFiles";

        /// <summary>
        /// AuxiliaryFile element name.
        /// </summary>
        public const String AuxiliaryFile = "AuxiliaryFile";

        /// <summary>
        /// ParameterTypeReference element name.
        /// </summary>
        public const String ParameterTypeReference = "ParameterTypeReference";

        /// <summary>
        /// PackageReference element name.
        /// </summary>
        public const String PackageReference = "PackageReference";

        /// <summary>
        /// AlgorithmReference element name.
        /// </summary>
        public const String AlgorithmReference = "AlgorithmReference";

        /// <summary>
        /// DataLinkReference element name.
        /// </summary>
        public const String DataLinkReference = "DataLinkReference";

        /// <summary>
        /// InterConnect element name.
        /// </summary>
        public const String InterConnect = "InterConnect";

        /// <summary>
        /// Name element name.
        /// </summary>
        public const String Name = "Name";

        /// <summary>
        /// VendorName element name.
        /// </summary>
        public const String VendorName = "VendorName";

        /// <summary>
        /// Instrumentation element name.
        /// </summary>
        public const String Instrumentation = "Instrumentation";

        /// <summary>
        /// Parameters element name.
        /// </summary>
        public const String Parameters = "Parameters";

        /// <summary>
        /// ParameterUnits element name.
        /// </summary>
        public const String ParameterUnits = "ParameterUnits";

        /// <summary>
        /// Links element name.
        /// </summary>
        public const String Links = "DataLinks";

        /// <summary>
        /// Packages element name.
        /// </summary>
        public const String Packages = "Packages";

        /// <summary>
        /// Algorithms element name.
        /// </summary>
        public const String Algorithms = "Algorithms";

        /// <summary>
        /// ParameterTypes element name.
        /// </summary>
        public const String ParameterTypes = "ParameterTypes";

        /// <summary>
        /// MessageBuffer element name.
        /// </summary>
        public const String MessageBuffer = "MessageBuffer";

        /// <summary>
        /// Determines the type of contents of a group.
        /// </summary>
        /// <param name="componentGroupName">The parent element's name.</param>
        /// <returns>The name of the component contained in the group.</returns>
        public static String ComponentGroupTypeToComponentType(String componentGroupName)
        {
            // Every branch either assigns a set name or throws, so this initial empty string is
            // never returned.
            String componentType = "";
            // The comparisons use the == operator on strings, so they are ordinal and
            // case-sensitive. "packagegroupset" matches nothing and reaches the throw branch, and
            // a null name also falls through to it.
            if (componentGroupName == PackageGroupSet)
            {
                // Each group-set name maps to its set name with the "Group" part removed. For
                // example, "PackageGroupSet" gives "PackageSet", and "DataLinkGroupSet" gives
                // "DataLinkSet". Set elements without a group counterpart, such as
                // ParameterUnitSet and ParameterTypeSet, are not accepted here.
                componentType = PackageSet;
            }
            else
                if (componentGroupName == InstrumentGroupSet)
                {
                    componentType = InstrumentSet;
                }
                else
                    if (componentGroupName == LinkGroupSet)
                    {
                        // LinkGroupSet and LinkSet carry a "Data" prefix in their element text
                        // ("DataLinkGroupSet" and "DataLinkSet"). Callers must therefore pass the
                        // element text rather than the constant's member name.
                        componentType = LinkSet;
                    }
                    else
                        if (componentGroupName == AlgorithmGroupSet)
                        {
                            componentType = AlgorithmSet;
                        }
                        else
                            if (componentGroupName == ParameterGroupSet)
                            {
                                componentType = ParameterSet;
                            }
                            else
                            {
                                // Any name outside the five group-set names is rejected rather
                                // than mapped. The name is passed as the format string itself, so
                                // the message is the name unchanged; a name holding a brace, such
                                // as "Set{0}", makes string.Format throw FormatException before
                                // this exception is created.
                                throw new NonExistingXidMLTypeException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, componentGroupName));
                            }
            // The result is always one of the five set-name constants and is never empty or null.
            return componentType;
        }
    }
}
