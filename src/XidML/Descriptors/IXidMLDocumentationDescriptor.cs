namespace IXVIVEL.XidML.Descriptors
{
 /// <summary>
 /// This interface provides access to the Documentation Descriptor.
 /// </summary>
 /// <remarks>
 /// IXVIVEL.XidML.Descriptors.IXidMLDocumentationDescriptor
 /// </remarks>
 public interface IXidMLDocumentationDescriptor
 {
  /// <summary>
  /// Gets the Documentation Descriptor.
  /// </summary>
  IXMLDescriptor GetDescriptor();
 }
}
