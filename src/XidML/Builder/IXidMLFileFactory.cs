/*
 * Factory with one parameterless method that returns an XidML file object.
 */
namespace IXVIVEL.XidML.Builder
{
    public interface IXidMLFileFactory
    {
        IXidMLFile Create();
    }
}
