namespace IXVIVEL.XidML.Descriptors
{
using IXVIVEL.Common.DataTypes;
 /// <summary>
 /// This interface provides access to the Package Part Descriptor.
 /// </summary>
 /// <remarks>
 /// IXVIVEL.XidML.Descriptors.IXidMLPackagePartDescriptor
 /// </remarks>
 public interface IXidMLPackagePartDescriptor
 {
  /// <summary>
  /// Gets the Sequencing Part Descriptor.
  /// </summary>
  IXMLDescriptor GetSequencingDescriptor();

  /// <summary>
  /// Gets the Package Properties  Descriptor.
  /// </summary>
  IXMLDescriptor GetPackagePropertiesDescriptor( PackageTypes packageType );

  /// <summary>
  /// Gets the Package Source Descriptor.
  /// </summary>
  IXMLDescriptor GetPackageSourceDescriptor( PackageTypes packageType );

  /// <summary>
  /// Gets the Package Destination Descriptor.
  /// </summary>
  IXMLDescriptor GetPackageDestinationDescriptor( PackageTypes packageType );

  /// <summary>
  /// Gets the Package Content Location Descriptor.
  /// </summary>
  IXMLDescriptor GetPackageContentLocationDescriptor( PackageTypes packageType );

  /// <summary>
  /// Gets the MAC Address Descriptor.
  /// </summary>
  IXMLDescriptor GetMACAddressDescriptor( PackageTypes packageType );
 }
}
