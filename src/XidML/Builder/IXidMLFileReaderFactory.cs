/*
 * Factory with one parameterless method that returns a file reader.
 */
namespace IXVIVEL.XidML.Builder
{
    public interface IXidMLFileReaderFactory
    {
        IXidMLFileReader Create();
    }
}
