/*
 * Factory with one parameterless method that returns a documentation object.
 */
namespace IXVIVEL.XidML.Builder
{
    public interface IDocumentationFactory
    {
        IDocumentation Create();
    }
}
