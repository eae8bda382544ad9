namespace IXVIVEL.XidML.Descriptors
{
 using IXVIVEL.XidML.Descriptors;

 /// <summary>
 /// This interface provides access to all the available Descriptors.
 /// In particular it should be noted that the <see cref="GetInstrumentDescriptor"/> method is
 /// used to obtain the IXidMLInstrumentDescriptor for data of any expected level of:
 /// G2 Integrator
 /// G3 Data Quality
 /// G4 Data Format
 /// and that the <see cref="GetPackageDescriptor"/> &amp; <see cref="GetPackagePartDescriptor"/> methods are
 /// used to obtain the IXidMLPackageDescriptor &amp; IXidMLPackagePartDescriptor for data of any expected level of:
 /// G5 Packaging
 /// G6 Link
 /// G7 Sequencing
 /// </summary>
 /// <remarks>
 /// IXVIVEL.XidML.Descriptors.IXidMLDescriptor
 /// </remarks>
 public interface IXidMLDescriptor
 {
  /// <summary>
  /// Gets the version of the XidML assoicated with this descriptor.
  /// </summary>
  XidMLVersions Version { get; }

  /// <summary>
  /// Gets the DocumentationDescriptor.
  /// </summary>
  IXidMLDocumentationDescriptor GetDocumentationDescriptor();

  /// <summary>
  /// Gets the Instrument Descriptor.
  /// </summary>
  IXidMLInstrumentDescriptor GetInstrumentDescriptor();

  /// <summary>
  /// Gets the Link Descriptor.
  /// </summary>
  ILinkDescriptor GetLinkDescriptor();

  /// <summary>
  /// Gets the Parameter Unit Descriptor.
  /// </summary>
  IXidMLParameterUnitDescriptor GetParameterUnitDescriptor();

  /// <summary>
  /// Gets the Parameter Descriptor.
  /// </summary>
  IXidMLParameterDescriptor GetParameterDescriptor();

  /// <summary>
  /// Gets the Package Descriptor.
  /// </summary>
  IXidMLPackageDescriptor GetPackageDescriptor();

  /// <summary>
  /// Gets the Package Part Descriptor.
  /// </summary>
  IXidMLPackagePartDescriptor GetPackagePartDescriptor();

  /// <summary>
  /// Gets the Algorithm Descriptor.
  /// </summary>
  IXidMLAlgorithmDescriptor GetAlgorithmDescriptor();
 }
}
