namespace IXVIVEL.XidML.Descriptors
{
 /// <summary>
 /// This interface provides access to the Parameter Unit Descriptor.
 /// </summary>
 /// <remarks>
 /// IXVIVEL.XidML.Descriptors.IXidMLParameterUnitDescriptor
 /// </remarks>
 public interface IXidMLParameterUnitDescriptor
 {
  /// <summary>
  /// Gets the Parameter Unit Descriptor.
  /// </summary>
  IXMLDescriptor GetDescriptor();
 }
}
