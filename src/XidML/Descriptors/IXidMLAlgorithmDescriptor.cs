namespace IXVIVEL.XidML.Descriptors
{
 using IXVIVEL.XidML.Descriptors;

 /// <summary>
 /// This interface provides access to the Algorithm Descriptor.
 /// </summary>
 /// <remarks>
 /// IXVIVEL.XidML.Descriptors.IXidMLAlgorithmDescriptor
 /// </remarks>
 public interface IXidMLAlgorithmDescriptor
 {
  /// <summary>
  /// Gets the Algorithm Type Descriptor.
  /// </summary>
  IXMLDescriptor GetDescriptor(XidMLAlgorithmTypes algorithmType);
 }
}
