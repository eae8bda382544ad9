namespace IXVIVEL.XidML.Descriptors
{
 /// <summary>
 /// This interface provides access to the Parameter Descriptor.
 /// </summary>
 /// <remarks>
 /// IXVIVEL.XidML.Descriptors.IXidMLParameterDescriptor
 /// </remarks>
 public interface IXidMLParameterDescriptor
 {
  /// <summary>
  /// Gets the Parameter Descriptor.
  /// </summary>
  IXMLDescriptor GetDescriptor();
   
 }
}
