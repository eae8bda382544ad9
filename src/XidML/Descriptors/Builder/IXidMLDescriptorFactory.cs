/*
 * Declares an empty class with no fields or methods, so instances carry no state.
 */
namespace IXVIVEL.XidML.Descriptors.Builder
{
    public class IXidMLDescriptorFactory
    {
    }
}
