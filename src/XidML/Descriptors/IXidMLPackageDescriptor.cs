 namespace IXVIVEL.XidML.Descriptors
{
using IXVIVEL.Common.DataTypes;
 /// <summary>
 /// This interface provides access to the Package Descriptor.
 /// </summary>
 /// <remarks>
 /// IXVIVEL.XidML.Descriptors.IXidMLPackageDescriptor
 /// </remarks>
 public interface IXidMLPackageDescriptor
 {
  /// <summary>
  /// Gets the package type descriptor for the specified package type.
  /// </summary>
  /// <param name="packageType">The specified package type.</param>
  IXMLDescriptor GetDescriptor( PackageTypes packageType );
 }
}
