/*
 * Returned by IXidMLDescriptor.GetLinkDescriptor, it hands out the IXMLDescriptor for a link.
 */
namespace IXVIVEL.XidML.Descriptors
{
 /// <remarks>
 /// IXVIVEL.XidML.Descriptors.ILinkDescriptor
 /// </remarks>
 public interface ILinkDescriptor
 {
  IXMLDescriptor GetDescriptor();
 }
}
