/*
 * Holds a package reference, parameter reference, parameter name and vendor name together in one
 * value-type record.
 */
namespace IXVIVEL.XidML.Instrumentation
{
    internal struct ProcessLocationContext
    {
        internal string PackageReferenceName;
        internal string ParameterReferenceName;
        internal string ParameterName;
        internal string VendorName;
    }
}
