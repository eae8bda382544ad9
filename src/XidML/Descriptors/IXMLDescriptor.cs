/*
 * Most descriptor getters return this type, which supplies its default XML as a string.
 */
namespace IXVIVEL.XidML.Descriptors
{
 /// <remarks>
 /// IXVIVEL.XidML.Descriptors.IXMLDescriptor
 /// </remarks>
 public interface IXMLDescriptor
 {
  string GetDefaultXML();
 }
}
