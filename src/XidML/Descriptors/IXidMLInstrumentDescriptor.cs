using IXVIVEL.ExceptionHandling;
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML.Descriptors
{
 /// <summary>
 /// This interface provides access to the instrument descriptor.
 /// </summary>
 /// <remarks>
 /// IXVIVEL.XidML.Descriptors.IXidMLInstrumentDescriptor
 /// </remarks>
 public interface IXidMLInstrumentDescriptor
 {
  /// <summary>
  /// Gets the Instrument Type Descriptor.
  /// </summary>
  IXMLDescriptor GetDescriptor();

  /// <summary>
  /// Gets the Setting Descriptor.
  /// </summary>
  IXMLDescriptor GetSettingDescriptor();

  /// <summary>
  /// Gets the Specification Descriptor.
  /// </summary>
  IXMLDescriptor GetSpecificationDescriptor();

  /// <summary>
  /// Gets the Channel Descriptor. 
  /// </summary>
  IXMLDescriptor GetChannelDescriptor();

  /// <summary>
  /// Gets the Channel Group Descriptor.
  /// </summary>
  IXMLDescriptor GetChannelGroupDescriptor();

  /// <summary>
  /// Gets the Parameter Reference Descriptor.
  /// </summary>
  IXMLDescriptor GetParameterReferenceDescriptor();
 }
}
