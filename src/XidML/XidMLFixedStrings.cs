namespace IXVIVEL.XidML
{
    /// <summary>
    /// Element names, and the XPaths that find them below the element being edited, shared by
    /// the ARINC-429 and CAIS package classes.
    /// </summary>
    internal static class XidMLFixedStrings
    {
        /// <summary>
        /// The package coordinate that holds an offset in bits.
        /// </summary>
        internal const string PackageCoordinateOffsetInBitsElementName = "Offset_Bits";
        internal const string PackageCoordinateOffsetInBitsXPath = "./" + PackageCoordinateOffsetInBitsElementName;

        /// <summary>
        /// The element below a package that holds its properties.
        /// </summary>
        internal const string PackagePropertiesPathName = "Properties";

        /// <summary>
        /// The ARINC-429 word properties, in their order within Properties: Label, SSM, SDI.
        /// </summary>
        internal const string WordPackagePropertiesLabelElementName = "Label";
        internal const string WordPackagePropertiesLabelXPath = "./" + WordPackagePropertiesLabelElementName;
        internal const string WordPackagePropertiesSSMElementName = "SSM";
        internal const string WordPackagePropertiesSSMXPath = "./" + WordPackagePropertiesSSMElementName;
        internal const string WordPackagePropertiesSDIElementName = "SDI";
        internal const string WordPackagePropertiesSDIXPath = "./" + WordPackagePropertiesSDIElementName;
    }
}
