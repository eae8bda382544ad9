/*
 * Factory with one parameterless method that returns a file writer.
 */
namespace IXVIVEL.XidML.Builder
{
    public interface IXidMLFileWriterFactory
    {
        IXidMLFileWriter Create();
    }
}
